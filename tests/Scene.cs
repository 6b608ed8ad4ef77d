// Test scenes: what the game's scene files would hold, built in code on top of the start's
// FirstScene. Sprites are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    public static readonly Vector3 In = new Vector3(1f, 1f, 0f);

    // An object with an Image and the transitions the screens play on it: four moves (ending at
    // In), two scales, a rotation and two fades; withChild adds a first child holding a move.
    public static GameObject Prop(string name, GameObject parent, bool withChild = false)
    {
        GameObject go = FirstScene.Child(name, parent);
        go.AddComponent<Image>();
        if (withChild) Prop(name + " inside", go);
        for (int i = 0; i < 4; i++) go.AddComponent<TransitionMove>().to = In;
        go.AddComponent<TransitionScale>();
        go.AddComponent<TransitionScale>();
        go.AddComponent<TransitionRotate>();
        go.AddComponent<TransitionAlpha>();
        go.AddComponent<TransitionAlpha>();
        return go;
    }

    // Gives each unset public GameObject, Image, Text and Sprite field of the screen (arrays five
    // long) a placeholder.
    public static T Fill<T>(T screen) where T : Component
    {
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            Func<string, object> make =
                type == typeof(GameObject) ? n => Prop(n, screen.gameObject, true)
                : type == typeof(Image) ? n => Prop(n, screen.gameObject).GetComponent<Image>()
                : type == typeof(Text) ? n => Prop(n, screen.gameObject).AddComponent<Text>()
                : type == typeof(Sprite) ? n => new Sprite { name = n }
                : null;
            if (make == null || field.GetValue(screen) != null) continue;
            if (!field.FieldType.IsArray) { field.SetValue(screen, make(field.Name)); continue; }
            Array array = Array.CreateInstance(type, 5);
            for (int i = 0; i < 5; i++) array.SetValue(make(field.Name + i), i);
            field.SetValue(screen, array);
        }
        return screen;
    }

    // A drop or rub target with a collider at (x, y).
    public static GameObject Target(string name, GameObject parent, float x, float y, bool withChild = false)
    {
        GameObject go = Prop(name, parent, withChild);
        go.transform.position = new Vector3(x, y, 0f);
        go.AddComponent<BoxCollider2D>().size = new Vector2(50f, 50f);
        return go;
    }

    // A draggable tool at (x, -300) that drops on, or rubs, target.
    public static DragAndDropObject Tool(string name, DragAndDropObject.ActionOnItem action, GameObject target, GameObject parent, float x)
    {
        DragAndDropObject tool = Target(name, parent, x, -300f).AddComponent<DragAndDropObject>();
        tool.actionOnItem = action;
        tool.itemDropBase = target;
        tool.itemToRub = target;
        return tool;
    }

    public static void DragTo(Component tool, GameObject target)
    {
        Host.BeginDrag(tool.gameObject);
        Host.Drag(tool.gameObject, target.transform.position);
        Host.EndDrag(tool.gameObject);
    }

    public static void When<T>(Component holder, int index, UnityAction call) where T : Transition
    {
        holder.GetComponents<T>()[index].onFinished.AddListener(call);
    }

    public static void When<T>(GameObject holder, int index, UnityAction call) where T : Transition
    {
        When<T>(holder.transform, index, call);
    }

    public static Store Store()
    {
        Store store = FirstScene.Menu<Store>("Store", GameManager.GameState.Store);
        Prop("Panel", store.gameObject);
        new GameObject("InAppPurchases").AddComponent<InAppPurchases>();
        Fill(store);
        store.itemUnlockTimer.gameObject.SetActive(false);
        store.timerLabel.gameObject.SetActive(false);
        return store;
    }

    // The dress-up level as the map opens it: the start popup is on top and the level music plays.
    // The five tools sit on the side menu, each above its drop base on the girl.
    public static DressUp DressUp()
    {
        FirstScene.Managers();
        FirstScene.Menu<BaseMenu>("StartPopUp", GameManager.GameState.StartPopUp);
        Store();
        DressUp dress = FirstScene.Menu<DressUp>("DressUp", GameManager.GameState.Dressup);
        dress.sideMenuMain = Prop("Side Menu", dress.gameObject);
        string[] tools = { "Hair", "LipStick", "eyeLiner", "Complete Dress", "shoes" };
        for (int i = 0; i < tools.Length; i++)
        {
            GameObject target = Target(tools[i] + " base", dress.gameObject, 100f * i, 300f);
            Tool(tools[i], DragAndDropObject.ActionOnItem.SimpleDragDrop, target, dress.sideMenuMain, 100f * i);
        }
        dress.lipStickDragable = dress.sideMenuMain.transform.GetChild(1).gameObject;
        dress.eyeLinerDragable = dress.sideMenuMain.transform.GetChild(2).gameObject;
        dress.completeDressDragable = dress.sideMenuMain.transform.GetChild(3).gameObject;
        dress.shoeDragable = dress.sideMenuMain.transform.GetChild(4).gameObject;
        dress.eyeLinerDragable.GetComponent<DragAndDropObject>().enabled = false;
        dress.animationObject = Prop("Intro Clip", Prop("Intro", dress.gameObject));
        dress.animationObject.AddComponent<GAF.Core.GAFMovieClip>();
        dress.animationObject.AddComponent<AudioSource>();
        dress.bagPackGame = Prop("Bag Pack", dress.gameObject);
        dress.bagPackGame.SetActive(false);
        dress.bagPackGame.AddComponent<FirstLevelScript>();
        Fill(dress);
        dress.soundBtn.sprite = dress.soundOnSprite;
        dress.musicBtn.sprite = dress.musicOnSprite;
        foreach (GameObject gift in dress.gifts) gift.SetActive(false);
        dress.taskPopup.SetActive(false);

        When<TransitionMove>(dress.kara, 0, dress.PlaySoundGirlIn);
        When<TransitionMove>(dress.sara, 0, dress.PlaySoundGirlIn);
        When<TransitionMove>(dress.girlMainCharacter, 0, dress.CharacterAppearOtherTransition);
        When<TransitionMove>(dress.girlMainCharacter, 1, dress.GirlInCompleted);
        When<TransitionMove>(dress.girlShoes, 0, dress.WhenShoesIsOutFromScreen);
        When<TransitionMove>(dress.girlDressTop, 0, dress.WhenDressIsOutFromScreen);
        When<TransitionMove>(dress.girlDressBottom, 1, dress.WhenSkirtIsOutFromScreen);
        When<TransitionMove>(dress.girlCompleteDress, 0, dress.WhenCompleteDressIsOutFromScreen);
        When<TransitionMove>(dress.taskMenuTransitions, 0, dress.TaskMenuTransitionController);
        When<TransitionMove>(dress.taskMenuTransitions, 2, dress.ReverseTaskMenu);
        When<TransitionAlpha>(dress.blackImage, 0, dress.BlackImagefadeOut);
        When<TransitionAlpha>(dress.blackImage, 1, dress.BlacImageFinish);

        MenuManager.Instance.PushMenu(GameManager.GameState.Dressup);
        Host.Advance(0.1f);
        return dress;
    }
}

// The host's part that Unity would do from the game's first scene file: the scene is built in code.
// Sprites and sound clips are blank placeholders.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class FirstScene
{
    public static readonly string[] StoryTexts =
    {
        "Sara wakes up: today is the school trip!",
        "But her room is a mess and nothing is ready.",
        "Help Sara dress up and pack her bag in time!",
    };

    // Starts a new scene with what every screen needs: GameManager, SoundManager, MenuManager with
    // the map screen, and the canvas tagged "Canvas".
    public static void Managers()
    {
        Host.Clear();
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.taskCompleteParticle = new GameObject("TaskCompleteParticle").AddComponent<ParticleSystem>();
        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.BGM = sound.gameObject.AddComponent<AudioSource>();
        sound.oneshot = sound.gameObject.AddComponent<AudioSource>();
        foreach (FieldInfo field in typeof(SoundManager).GetFields())
        {
            if (field.FieldType == typeof(AudioClip)) field.SetValue(sound, AudioClip.Create(field.Name, 44100, 1, 44100, false));
        }
        new GameObject("Canvas") { tag = "Canvas" }.AddComponent<Canvas>();
        new GameObject("MenuManager").AddComponent<MenuManager>().menus = new BaseMenu[0];
        Menu<BaseMenu>("MapScreen", GameManager.GameState.MapScreen);
    }

    // A hidden screen on the canvas that MenuManager shows for state.
    public static T Menu<T>(string name, GameManager.GameState state) where T : BaseMenu
    {
        GameObject go = Child(name, GameObject.FindGameObjectWithTag("Canvas"));
        go.SetActive(false);
        T menu = go.AddComponent<T>();
        menu.state = state;
        MenuManager.Instance.menus = [.. MenuManager.Instance.menus, menu];
        return menu;
    }

    public static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // The story screen: three scenes, each a background, a text and a sound.
    public static StoryLineScreen Story()
    {
        StoryLineScreen story = Child("StoryLineScreen", GameObject.FindGameObjectWithTag("Canvas")).AddComponent<StoryLineScreen>();
        story.story1 = new Sprite { name = "story1" };
        story.story2 = new Sprite { name = "story2" };
        story.story3 = new Sprite { name = "story3" };
        story.bg = Child("Background", story.gameObject).AddComponent<Image>();
        story.bg.sprite = story.story1;
        story.bg.gameObject.SetActive(false);
        story.storyText = StoryTexts;
        GameObject label = Child("StoryText", story.gameObject);
        label.AddComponent<Text>();
        story.storyTextLabel = label.AddComponent<UITextTypeWriter>();
        return story;
    }
}

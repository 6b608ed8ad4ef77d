/*
 * Xunit tests for the cleaning and car-repair screens, the room search and two DragAndDropObject
 * modes. Each builds its screen in code from Scene's Prop, Target, Tool and Fill on top of
 * FirstScene.Managers. Fields the test needs are set before Fill, which fills only unset fields,
 * and objects parented to Fill's popups are made after it. Placeholders that start active are
 * hidden first, so later asserts prove the game turned them on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;
using Action = DragAndDropObject.ActionOnItem;
using State = GameManager.GameState;

public class LevelTests
{
    /// <summary>
    /// Starts a drag and moves the tool onto its rub target without releasing it, then holds for
    /// 1.5 s, far longer than the 0.05 s rub time the tests set.
    /// </summary>
    static void Rub(DragAndDropObject tool)
    {
        Host.BeginDrag(tool.gameObject);
        Host.Drag(tool.gameObject, tool.itemToRub.transform.position);
        Host.Advance(1.5f);
    }

    static void Hide(params GameObject[] objects)
    {
        foreach (GameObject go in objects) go.SetActive(false);
    }

    [Fact]
    public void CleaningToolsEachDoTheirStepAndUnlockTheNext()
    {
        FirstScene.Managers();
        Cleaning level = FirstScene.Menu<Cleaning>("Cleaning", State.Cleaning);
        GameObject lv = level.gameObject;
        // Its handCollider can only be set after Fill has made the injection popup.
        InjectionController injection = lv.AddComponent<InjectionController>();
        DragAndDropObject left = Tool("bottle Left", Action.SimpleDragDrop, Target("left eye", lv, 0f, 300f), lv, 0f);
        DragAndDropObject brush = Tool("Brush", Action.DragRubExit, Target("messy hair", lv, 100f, 300f), lv, 100f);
        DragAndDropObject sponge = Tool("Sponge", Action.DragRubExit, Target("dirt", lv, 200f, 300f), lv, 200f);
        DragAndDropObject bandage = Tool("Bandage", Action.SimpleDragDrop, Target("wound", lv, 300f, 300f), lv, 300f);
        DragAndDropObject needle = Tool("injection", Action.SimpleDragDrop, Target("arm", lv, 400f, 300f), lv, 400f);
        // Set before Fill so Fill keeps these tools instead of writing placeholders into the
        // fields.
        level.cottonDragable = sponge.gameObject;
        level.bandageDragable = bandage.gameObject;
        level.injectionDragable = needle.gameObject;
        Fill(level);
        // Made after Fill because its parents, eyeDroperBG and the injection popup below, are
        // Fill's placeholders.
        DragAndDropObject right = Tool("bottle Right", Action.SimpleDragDrop, Target("right eye", level.eyeDroperBG, 500f, 300f, true), level.eyeDroperBG, 500f);
        level.dragableEyeDropBottle = right.gameObject;
        DragAndDropObject fill = Tool("InjectionFill", Action.SimpleDragDrop, Target("bottle", level.injectionPopup, 600f, 300f), level.injectionPopup, 600f);
        injection.handCollider = Target("hand coliider", level.injectionPopup, 700f, 300f);
        brush.barFiller = sponge.barFiller = Prop("Bar", lv, true);
        brush.timeToCompleteRubbing = sponge.timeToCompleteRubbing = 0.05f;
        // The later tools start disabled, and each step is checked to enable the next.
        sponge.enabled = bandage.enabled = needle.enabled = false;
        Hide(level.eyeDroperBG, level.bandageGrid, level.injectionPopup, brush.barFiller, level.goodHair, level.simpleEyeDropBottle);
        MenuManager.Instance.PushMenu(State.Cleaning);
        Host.Advance(0.1f);

        // Dropping the left bottle opens the eye-drop background and hides that bottle and its
        // hint.
        DragTo(left, left.itemDropBase);
        Assert.True(level.eyeDroperBG.activeSelf);
        Assert.False(left.gameObject.activeSelf || level.eyeDropHand.activeSelf);
        Host.Advance(0.1f);
        DragTo(right, right.itemDropBase);
        Assert.False(right.gameObject.activeSelf || level.bottleDragInEye.activeSelf);
        // The right drop completes between 1.8 s and 2.0 s after it: still false at 1.8, true at
        // 2.0, when the plain bottle shows and the needle is still off.
        Host.Advance(1.8f);
        Assert.False(level.isEyeDropsComplete);
        Host.Advance(0.2f);
        Assert.True(level.isEyeDropsComplete && level.simpleEyeDropBottle.activeSelf);
        Assert.False(right.enabled || right.itemDropBase.activeSelf || needle.enabled);
        // A second later the background closes and the needle is enabled with its hint.
        Host.Advance(1f);
        Assert.False(level.eyeDroperBG.activeSelf);
        Assert.True(needle.enabled && level.injectionHand.activeSelf);

        // A brush only resting on the hair rubs nothing; dragged over it, it fills the bar.
        Vector3 brushStart = brush.transform.position;
        // Resting on the hair without a drag for 1.5 s leaves the bar hidden and the comb undone.
        brush.transform.position = brush.itemToRub.transform.position;
        Host.Advance(1.5f);
        Assert.False(brush.barFiller.activeSelf || level.isCombComplete);
        // Put back so Rub starts from the tool's rest position.
        brush.transform.position = brushStart;
        Rub(brush);
        Assert.True(level.isCombComplete && level.goodHair.activeSelf && sponge.enabled);
        Assert.False(level.messiHair.activeSelf || brush.enabled);
        Rub(sponge);
        Assert.True(level.isSpongeComplete && bandage.enabled && level.bandageHand.activeSelf);
        Assert.False(level.thirdDirtRemoveWithSponge.activeSelf || level.spongeHand.activeSelf);

        DragTo(bandage, bandage.itemDropBase);
        Assert.True(level.bandageGrid.activeSelf);
        DragTo(needle, needle.itemDropBase);
        Assert.True(level.injectionPopup.activeSelf);
        Host.Advance(0.1f);
        // The fill tool's drop on the bottle makes the injection clickable and retargets its drop
        // base to the hand collider; moved there, without a drag, it marks the injection done
        // within 0.02 s.
        DragTo(fill, fill.itemDropBase);
        Assert.True(injection.injcetionClickable && level.injectionClickedHand.activeSelf);
        Assert.Same(injection.handCollider, fill.itemDropBase);
        fill.transform.position = injection.handCollider.transform.position;
        Host.Advance(0.02f);
        Assert.True(injection.isInjectionInject);
    }

    [Fact]
    public void CarRepairToolsEachDoTheirStepAndUnlockTheNext()
    {
        FirstScene.Managers();
        CarRepair level = FirstScene.Menu<CarRepair>("CarRepair", State.CarRepair);
        GameObject lv = level.gameObject;
        DragAndDropObject brush = Tool("Brush", Action.DragRubExit, Target("car dirt", lv, 0f, 300f), lv, 0f);
        DragAndDropObject screw = Tool("screw", Action.SimpleDragDrop, Target("tyre", lv, 100f, 300f), lv, 100f);
        DragAndDropObject bulb = Tool("blub", Action.SimpleDragDrop, Target("lamp", lv, 200f, 300f), lv, 200f);
        DragAndDropObject wire = Tool("wire", Action.SimpleDragDrop, Target("engine", lv, 300f, 300f), lv, 300f);
        // Four scratches at x 400, 460, 520 and 580; the scraper starts aimed at the first, yet
        // each drop in the loop below removes the scratch it lands on.
        GameObject[] scratches = Enumerable.Range(0, 4).Select(i => Target("scratch", lv, 400f + 60f * i, 300f)).ToArray();
        DragAndDropObject scraper = Tool("ScratchRemove", Action.SimpleDragDrop, scratches[0], lv, 400f);
        level.dragableScrew = screw.gameObject;
        Fill(level);
        // Nuts and the socket hang off Fill's tyre and wire popups, so they are made after it.
        GameObject[] nuts = Enumerable.Range(0, 4).Select(i => Target("nut", level.tyreRepairPopUp, 700f + 60f * i, 300f)).ToArray();
        DragAndDropObject driver = Tool("screw drive", Action.SimpleDragDrop, nuts[0], level.tyreRepairPopUp, 700f);
        GameObject socket = Target("socket", level.wirePopUp, 1000f, 300f);
        string[] ends = { "yellow left", "yellow right", "red left", "red right", "Green left", "green right" };
        // Six wire ends all drop on one socket; placed[i] is the end each should reveal, in the
        // same order.
        DragAndDropObject[] endTools = Enumerable.Range(0, 6).Select(i => Tool(ends[i], Action.SimpleDragDrop, socket, level.wirePopUp, 1000f + 100f * i)).ToArray();
        GameObject[] placed = { level.yellowLeft, level.yellowRight, level.redLeft, level.redRight, level.greenLeft, level.greenRight };
        brush.barFiller = Prop("Bar", lv, true);
        brush.timeToCompleteRubbing = 0.05f;
        screw.enabled = false;
        Hide(level.tyreRepairPopUp, level.blubPopUp, level.wirePopUp, brush.barFiller);
        // Fill makes nutOnGround five long and nut i shows element i + 1, so nut 0 shows element 1
        // and nut 3 element 4; element 0 is never checked.
        Hide(level.nutOnGround);
        Hide(placed);
        MenuManager.Instance.PushMenu(State.CarRepair);
        Host.Advance(0.1f);

        Rub(brush);
        Assert.False(level.dirtOnCar.activeSelf || brush.gameObject.activeSelf || level.brushHand.activeSelf);
        Assert.True(screw.enabled && level.tyreHand.activeSelf);
        DragTo(screw, screw.itemDropBase);
        Assert.True(level.tyreRepairPopUp.activeSelf);
        Assert.False(level.tyreHand.activeSelf);
        Host.Advance(0.1f);
        for (int i = 0; i < 4; i++)
        {
            // The tyre becomes clickable only after the fourth nut, when the screwdriver and its
            // hint are disabled.
            Assert.False(level.isPussTyreClickable);
            DragTo(driver, nuts[i]);
            Assert.True(level.nutOnGround[i + 1].activeSelf);
            Assert.False(nuts[i].activeSelf);
        }
        Assert.True(level.isPussTyreClickable);
        Assert.False(driver.enabled || level.screwHand.activeSelf);

        DragTo(bulb, bulb.itemDropBase);
        Assert.True(level.blubPopUp.activeSelf);
        DragTo(wire, wire.itemDropBase);
        Host.Advance(0.1f);
        for (int i = 0; i < 6; i++)
        {
            Assert.True(level.wirePopUp.activeSelf);
            DragTo(endTools[i], socket);
            Assert.True(placed[i].activeSelf);
            // Each placed end stops taking raycasts, and the popup closes after the sixth.
            Assert.False(placed[i].GetComponent<Image>().raycastTarget);
        }
        Assert.False(level.wirePopUp.activeSelf);

        foreach (GameObject scratch in scratches)
        {
            Assert.True(scraper.gameObject.activeSelf);
            DragTo(scraper, scratch);
            Assert.False(scratch.activeSelf);
        }
        Assert.False(scraper.gameObject.activeSelf || level.scratchHand.Any(h => h.activeSelf));
    }

    [Fact]
    public void RoomSearchItemTouchingAnythingShowsTheTapOnIpadText()
    {
        FirstScene.Managers();
        RoomSearch room = new GameObject("RoomSearch").AddComponent<RoomSearch>();
        room.tapOnIpadText = Prop("Tap on the iPad", room.gameObject);
        room.tapOnIpadText.SetActive(false);
        GameObject sofa = Target("Sofa", room.gameObject, 0f, 300f);
        // A SimpleNotReturn item aimed at the desk but dropped on the sofa: touching another
        // collider still shows the text and the Found child inside its Glow, then disables the
        // item.
        DragAndDropObject item = Tool("iPad", Action.SimpleNotReturn, Target("Desk", room.gameObject, 500f, 300f), room.gameObject, 0f);
        GameObject found = Prop("Found", Prop("Glow", item.gameObject));
        found.SetActive(false);
        Host.Advance(0.1f);
        DragTo(item, sofa);
        Assert.True(room.tapOnIpadText.activeSelf && found.activeSelf);
        Assert.False(item.enabled);
    }

    [Fact]
    public void SubmenuOpensOnceAndADropSpawnsOneCopyOnTheBase()
    {
        FirstScene.Managers();
        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");
        GameObject holder = Prop("Sticker Holder", canvas);
        DragAndDropObject menuItem = Tool("Stickers", Action.DragSubMenuAppear, holder, canvas, 0f);
        menuItem.subItemHolder = holder;
        Button button = menuItem.gameObject.AddComponent<Button>();
        GameObject board = Target("Board", canvas, 300f, 300f);
        DragAndDropObject star = Tool("Star", Action.DragDrop, board, canvas, 300f);
        star.itemToSpawn = Prop("Star sticker", canvas);
        // The template is scaled 2, but the copy is asserted at Vector3.one.
        star.itemToSpawn.transform.localScale = new Vector3(2f, 2f, 1f);
        Host.Advance(0.1f);

        // The first click slides the holder to Scene.In within 0.6 s and disables the button; a
        // second click leaves it there.
        Host.Click(menuItem.gameObject);
        Host.Advance(0.6f);
        Assert.Equal(In, holder.transform.localPosition);
        Assert.False(button.interactable);
        Host.Click(menuItem.gameObject);
        Assert.Equal(In, holder.transform.localPosition);

        // Dropped, dragged away and dropped again, the star still leaves a single clone, placed at
        // the board's position.
        DragTo(star, board);
        Host.Drag(star.gameObject, new Vector2(300f, -300f));
        DragTo(star, board);
        GameObject copy = Assert.Single(Host.objects, go => go.name == "Star sticker(Clone)");
        Assert.Equal((board.transform.position, Vector3.one), (copy.transform.position, copy.transform.localScale));
    }
}

/*
 * Xunit tests that play the dress-up level built by Scene.DressUp. They call its public callbacks
 * and simulated drags, advance time with Host.Advance, and then check which objects are active,
 * what the girl wears, where transitions ended and what GameManager, SoundManager and Store
 * report. Every test builds a fresh scene, and all but the first go through Level. Timed checks
 * usually bracket a transition, asserting just before and just after it should end, so a changed
 * duration makes a test fail.
 */
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

public class DressUpTests
{
    /// <summary>
    /// Opening leaves the start popup on top (the first test sees state StartPopUp), so it is
    /// popped here before the test drives the level.
    /// </summary>
    static DressUp Level()
    {
        DressUp dress = Scene.DressUp();
        MenuManager.Instance.PopMenu();
        return dress;
    }

    /// <summary>
    /// Compares every field exactly with Scene.In, the end point of the moves Scene.Prop adds, so
    /// it holds only once a move has run to its end.
    /// </summary>
    static bool IsIn(Component c) { return c.transform.localPosition.Equals(Scene.In); }
    static bool IsIn(GameObject go) { return IsIn(go.transform); }

    [Fact]
    public void OpeningShowsThePopupAndTheIntroBringsTheGirlAndTheSideMenuIn()
    {
        DressUp dress = Scene.DressUp();
        Assert.Equal(State.StartPopUp, GameManager.Instance.currentState);
        Assert.Same(SoundManager.Instance.level1, SoundManager.Instance.oneshot.clip);
        Assert.False(dress.levelCompleteButton.activeSelf || dress.giftPopUp.activeSelf || dress.openGiftBox.activeSelf);
        MenuManager.Instance.PopMenu();

        GAF.Core.GAFMovieClip clip = dress.animationObject.GetComponent<GAF.Core.GAFMovieClip>();
        dress.StartAnimation();
        // Brackets the intro's start delay: the clip is still stopped at 0.9 s after
        // StartAnimation and playing by 1.1 s.
        Host.Advance(0.9f);
        Assert.False(clip.isPlaying);
        Host.Advance(0.2f);
        Assert.True(clip.isPlaying);
        dress.KaraNSaraCameInScene();
        // Three seconds after KaraNSaraCameInScene the level is active, the intro's parent is
        // hidden, the side menu has reached Scene.In and the hair hint is on.
        Host.Advance(3f);
        Assert.True(dress.dressUpLevel.activeSelf);
        Assert.False(dress.animationObject.transform.parent.gameObject.activeSelf);
        Assert.True(IsIn(dress.sideMenuMain) && dress.hairHand.activeSelf);
        // Sara goes out when the clip ends; the girl does not come in a second time.
        dress.hairHand.SetActive(false);
        Host.Advance(19f);
        Assert.False(dress.hairHand.activeSelf);
    }

    [Fact]
    public void EachToolDroppedOnItsBaseOpensItsBarAndReleasedElsewhereGoesBack()
    {
        DressUp dress = Level();
        dress.OnLockButtonClicked();
        GameObject[] hands = { dress.hairHand, dress.lipstickHand, dress.eyeLinerHand, dress.dressHand, dress.shoeHand };
        // Index i ties the side menu's i-th child to hands[i] and sideBars[i]; Scene.DressUp adds
        // the tools as hair, lipstick, eye liner, complete dress, shoes, so these arrays must keep
        // that order.
        for (int i = 0; i < 5; i++)
        {
            DragAndDropObject tool = dress.sideMenuMain.transform.GetChild(i).GetComponent<DragAndDropObject>();
            Vector3 start = tool.transform.position;
            Host.BeginDrag(tool.gameObject);
            // A held tool hides its hint; released at (-500, 0), far from every base, it returns
            // exactly to its start and the hint comes back.
            Assert.False(hands[i].activeSelf);
            Host.Drag(tool.gameObject, new Vector2(-500f, 0f));
            Host.EndDrag(tool.gameObject);
            Assert.Equal(start, tool.transform.position);
            Assert.True(hands[i].activeSelf);

            // A drop on the tool's own base brings bar i in within 0.6 s and hides the tool and
            // its hint; tool.name labels a failure with the tool.
            Scene.DragTo(tool, tool.itemDropBase);
            Host.Advance(0.6f);
            Assert.True(IsIn(dress.sideBars[i]), tool.name);
            Assert.False(hands[i].activeSelf || tool.gameObject.activeSelf);
        }
    }

    [Fact]
    public void WardrobeChangesTheGirlAndIgnoresASecondPickWhileOneIsSwapping()
    {
        DressUp dress = Level();
        dress.HairtButtonClicked(2);
        dress.LipStickOnGirl(1);
        dress.EyeLinerOnGirl(3);
        Assert.Equal((dress.hairs[2], dress.lipstickOnGirlSprite[1], dress.eyelinerOnGirlSprite[3]),
            (dress.girlHair.sprite, dress.lipstickOnGirlImage.sprite, dress.eyelinerOnGirlImage.sprite));

        // Shoes and dresses animate out first: shoes 3 is picked, then 1 before the swap ends, and
        // after 0.6 s the girl wears shoes[3], so the second pick was ignored.
        dress.ShoesButtonClicked(3);
        dress.ShoesButtonClicked(1);
        dress.CompleteDressButtonClicked(2);
        Assert.False(dress.girlDressTop.enabled || dress.girlDressBottom.enabled);
        Host.Advance(0.6f);
        Assert.Equal((dress.shoes[3], dress.completeDress[2]), (dress.girlShoes.sprite, dress.girlCompleteDress.sprite));
        Assert.True(dress.girlCompleteDress.enabled);

        dress.TopButtonClicked(1);
        // Picked while the top is still swapping, so it is dropped; only the same pick repeated
        // after the swap lands, and dressNumber follows the top's index.
        dress.SkirtButtonClicked(4);
        Assert.False(dress.girlCompleteDress.enabled);
        Host.Advance(0.6f);
        Assert.Equal((dress.dressesTop[1], 1), (dress.girlDressTop.sprite, GameManager.Instance.dressNumber));
        Assert.NotSame(dress.dressesBottom[4], dress.girlDressBottom.sprite);
        dress.SkirtButtonClicked(4);
        Host.Advance(0.6f);
        Assert.Same(dress.dressesBottom[4], dress.girlDressBottom.sprite);
        Assert.True(dress.girlDressBottom.enabled);
    }

    [Fact]
    public void CompletingABarShowsTheNextHintAndTheLevelButtonOnlyOnceAllFiveAreUsed()
    {
        DressUp dress = Level();
        // Only bar 2 becomes active, and the getting_late clip plays.
        dress.SideBarIn(2);
        Assert.Equal(new[] { false, false, true, false, false }, System.Array.ConvertAll(dress.sideBars, b => b.activeSelf));
        Assert.Same(SoundManager.Instance.getting_late, SoundManager.Instance.oneshot.clip);

        GameObject[] nextHands = { dress.lipstickHand, dress.eyeLinerHand, dress.dressHand, dress.shoeHand };
        GameObject[] nextTools = { dress.lipStickDragable, dress.eyeLinerDragable, dress.completeDressDragable, dress.shoeDragable };
        // Hints and colliders are switched off first so the asserts prove CompleteItem(i) turns on
        // those of tool i + 1, e.g. CompleteItem(0) wakes the lipstick.
        foreach (GameObject hand in nextHands) hand.SetActive(false);
        dress.HairtButtonClicked(0);
        dress.LipStickOnGirl(0);
        dress.EyeLinerOnGirl(0);
        dress.CompleteDressButtonClicked(0);
        for (int i = 0; i < 4; i++)
        {
            nextTools[i].GetComponent<BoxCollider2D>().enabled = false;
            dress.CompleteItem(i);
            Assert.True(nextHands[i].activeSelf && nextTools[i].GetComponent<BoxCollider2D>().enabled);
            Assert.False(dress.levelCompleteButton.activeSelf);
        }
        // CompleteItem(1) enabled the eye liner's collider but not its DragAndDropObject, which
        // Scene.DressUp disabled.
        Assert.False(dress.eyeLinerDragable.GetComponent<DragAndDropObject>().enabled);
        // Shoes are used only now, which is why the level button stayed hidden through the first
        // four completions.
        dress.ShoesButtonClicked(0);
        dress.CompleteItem(4);
        Assert.True(dress.levelCompleteButton.activeSelf);
    }

    [Fact]
    public void TaskListOpensWithTicksForTheUsedItemsAndCloses()
    {
        DressUp dress = Level();
        dress.HairtButtonClicked(0);
        dress.TakListButtonClickedCallBack();
        Assert.True(dress.taskPopup.activeSelf && dress.hairTick.activeSelf);
        // With shoeTick forced off, it staying off after the 1.2 s opening shows an unused item
        // gets no tick.
        dress.shoeTick.SetActive(false);
        Host.Advance(1.2f);
        Assert.True(IsIn(dress.taskMenuTransitions));
        Assert.False(dress.shoeTick.activeSelf);

        dress.OnTaskListCloseButtonCallBack();
        // Closing takes between 0.8 s and 1.0 s.
        Host.Advance(0.8f);
        Assert.True(dress.taskPopup.activeSelf);
        Host.Advance(0.2f);
        Assert.False(dress.taskPopup.activeSelf);
    }

    [Fact]
    public void SoundAndMusicButtonsMuteTheirSourcesAndStoreTheSetting()
    {
        DressUp dress = Level();
        SoundManager sound = SoundManager.Instance;
        GameStats stats = GameManager.Instance.gameStats;
        // This button toggles both sources together and stores the setting as the string "True" or
        // "False".
        dress.SoundBtnCallBack();
        Assert.Equal((true, true, "False"), (sound.BGM.mute, sound.oneshot.mute, stats.IsSoundOn));
        dress.SoundBtnCallBack();
        Assert.Equal((false, false, "True"), (sound.BGM.mute, sound.oneshot.mute, stats.IsSoundOn));
        // Starting from both unmuted, the in-menu sound button mutes only oneshot; pressed again
        // it restores it, then the music button mutes only BGM and stores IsMusicOn as "False".
        dress.InMenuSoundBtnCallBack();
        Assert.Equal((false, true, "False"), (sound.BGM.mute, sound.oneshot.mute, stats.IsSoundOn));
        dress.InMenuSoundBtnCallBack();
        dress.InMenuMusicBtnCallBack();
        Assert.Equal((true, false, "True", "False"), (sound.BGM.mute, sound.oneshot.mute, stats.IsSoundOn, stats.IsMusicOn));
        dress.InMenuMusicBtnCallBack();
        Assert.Equal((false, "True"), (sound.BGM.mute, stats.IsMusicOn));
    }

    [Fact]
    public void InLevelMenuMovesItsItemsAndOpensTheStoreAndTheMap()
    {
        DressUp dress = Level();
        // Each press runs a 0.6 s move: the first brings every item to Scene.In, the second takes
        // them all away.
        dress.OnMenuButtonClicked();
        Host.Advance(0.6f);
        Assert.True(System.Array.TrueForAll(dress.menuButtonItems, IsIn));
        dress.OnMenuButtonClicked();
        Host.Advance(0.6f);
        Assert.False(System.Array.Exists(dress.menuButtonItems, IsIn));

        // Within 0.1 s the store is open with the free-item button shown and the ads button
        // hidden; closing it takes 0.6 s to hide the store and return to Dressup.
        dress.LockClicked();
        Host.Advance(0.1f);
        Assert.Equal((State.Store, true, false), (GameManager.Instance.currentState, Store.Instance.getItFreeBtn.activeSelf, Store.Instance.adsFreeBtn.activeSelf));
        Store.Instance.CloseBtnCallBack();
        Host.Advance(0.6f);
        Assert.Equal((State.Dressup, false), (GameManager.Instance.currentState, Store.Instance.gameObject.activeSelf));

        dress.InMenuHomeButtonCallBack();
        Assert.Equal((State.MapScreen, true), (GameManager.Instance.currentState, MenuManager.Instance.menus[0].gameObject.activeSelf));
    }

    [Fact]
    public void LevelEndFadesToTheBagGameThenGivesOneGiftAndOpensTheMap()
    {
        DressUp dress = Level();
        // The bag sits at (0, 100), and item i lies at x -600 + 60i, y -300, so item 12 is at x
        // 120; each item has a hidden slot that a drop should reveal.
        GameObject bag = Scene.Target("Bag", dress.bagPackGame, 0f, 100f);
        DragAndDropObject[] items = new DragAndDropObject[13];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Scene.Tool("Item" + i, DragAndDropObject.ActionOnItem.SimpleDragDrop, bag, dress.bagPackGame, -600f + 60f * i);
            items[i].itemActiveOnCollision = Scene.Prop("Slot" + i, dress.bagPackGame);
            items[i].itemActiveOnCollision.SetActive(false);
        }
        // The menu button hides at once; the bag game and state BackPack follow within 0.6 s.
        dress.LevelComplete();
        Assert.False(dress.menuButton.activeSelf);
        Host.Advance(0.6f);
        Assert.Equal((true, State.BackPack), (dress.bagPackGame.activeSelf, GameManager.Instance.currentState));

        // After the thirteenth drop the bag game is gone, the state is Dressup again and
        // bagItemCounter reads 0; the gift popup needs a further 0.5 s.
        foreach (DragAndDropObject item in items)
        {
            Scene.DragTo(item, bag);
            Host.Advance(0.3f);
            Assert.True(item.itemActiveOnCollision.activeSelf);
        }
        Assert.Equal((false, State.Dressup, 0), (dress.bagPackGame.activeSelf, GameManager.Instance.currentState, GameManager.Instance.bagItemCounter));
        Assert.False(dress.giftPopUp.activeSelf);
        Host.Advance(0.5f);
        Assert.True(dress.giftPopUp.activeSelf);

        // Exactly one gift shows and the open box replaces the closed one; 4.1 s later the popup
        // closes and the map opens.
        dress.GiftButtonClicked();
        Assert.Single(dress.gifts, g => g.activeSelf);
        Assert.Equal((true, false), (dress.openGiftBox.activeSelf, dress.closeGiftBox.activeSelf));
        Host.Advance(4.1f);
        Assert.Equal((false, State.MapScreen), (dress.giftPopUp.activeSelf, GameManager.Instance.currentState));
    }
}

/*
 * Drives the story screen, the store menu, in-app purchases and ad rewards on a simulated clock,
 * where Host.Advance moves time forward in seconds. Each test first resets the managers with
 * FirstScene.Managers and builds its screens. It then advances time or presses buttons and checks
 * sprites, typed text, sound clips, which menus are active and GameManager's current state. The
 * purchase test switches the app store to paid answers and switches it back in a finally block, so
 * the paid answer does not outlast that test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

public class StoryAndStoreTests
{
    /// <summary>
    /// Reads what the typewriter label shows right now, from the Text component on storyTextLabel.
    /// </summary>
    static string Typed(StoryLineScreen story) { return story.storyTextLabel.GetComponent<Text>().text; }

    [Fact]
    public void UntouchedStoryTypesItsThreeScenesAndOpensTheMapAt28AndAHalfSeconds()
    {
        FirstScene.Managers();
        StoryLineScreen story = FirstScene.Story();
        // The test treats menus[0] as the map menu and expects it to stay hidden until the story
        // ends.
        GameObject map = MenuManager.Instance.menus[0].gameObject;
        // Advances add up to 6.4, 16.4, 28.4 and 28.6 seconds, so the map opens between 28.4 and
        // 28.6 seconds.
        Host.Advance(6.4f);
        Assert.Equal((story.story1, FirstScene.StoryTexts[0]), (story.bg.sprite, Typed(story)));
        Assert.Same(SoundManager.Instance.scene1, SoundManager.Instance.oneshot.clip);
        Host.Advance(10f);
        Assert.Equal((story.story2, FirstScene.StoryTexts[1]), (story.bg.sprite, Typed(story)));
        Assert.Same(SoundManager.Instance.scene2, SoundManager.Instance.oneshot.clip);
        Host.Advance(12f);
        Assert.Equal((story.story3, FirstScene.StoryTexts[2]), (story.bg.sprite, Typed(story)));
        Assert.Same(SoundManager.Instance.scene3, SoundManager.Instance.oneshot.clip);
        Assert.False(map.activeSelf);
        Host.Advance(0.2f);
        Assert.True(map.activeSelf);
        Assert.Equal(State.MapScreen, GameManager.Instance.currentState);
    }

    [Fact]
    public void EachSkipMovesOneSceneOnAndTheMapOpensOnceOnly()
    {
        // Skipped from the first scene, then the second scene's timer, then skipped to the map.
        FirstScene.Managers();
        // Registers a Store menu so the test can push it from the map later.
        FirstScene.Menu<BaseMenu>("Store", State.Store);
        StoryLineScreen story = FirstScene.Story();
        Host.Advance(1f);
        story.SkipBtnCallBack();
        Assert.Same(story.story2, story.bg.sprite);
        // The skip at 1 second restarts the timing: the second scene is still up 9.9 seconds after
        // the skip and gone 10.1 seconds after it.
        Host.Advance(9.9f);
        Assert.Same(story.story2, story.bg.sprite);
        Host.Advance(0.2f);
        Assert.Same(story.story3, story.bg.sprite);
        story.SkipBtnCallBack();
        Assert.Equal(State.MapScreen, GameManager.Instance.currentState);
        // Skipping into the map also stops the one-shot scene audio.
        Assert.False(SoundManager.Instance.oneshot.isPlaying);
        // The player opens the store from the map; no late timer pushes the map over it.
        MenuManager.Instance.PushMenu(State.Store);
        // Thirty seconds is more than any timer left from the skipped scenes, so a stray push of
        // the map would show here.
        Host.Advance(30f);
        Assert.Equal(State.Store, GameManager.Instance.currentState);

        // The first scene's timer, then a skip from the second scene.
        FirstScene.Managers();
        story = FirstScene.Story();
        // By 7 seconds the first scene's own timer has moved on to scene two, which the first test
        // saw at 6.4 seconds.
        Host.Advance(7f);
        story.SkipBtnCallBack();
        Assert.Equal((story.story3, false), (story.bg.sprite, MenuManager.Instance.menus[0].gameObject.activeSelf));
        // Three seconds after the skip, the third scene's whole text has been typed.
        Host.Advance(3f);
        Assert.Equal(FirstScene.StoryTexts[2], Typed(story));
    }

    [Fact]
    public void StoreShowsTheLayoutAskedForAndClosingGoesBackAndResetsIt()
    {
        // Three flag pairs are checked in the loop; the case with both flags true is checked
        // below.
        foreach ((bool storeBtn, bool timer) in new[] { (false, false), (true, false), (false, true) })
        {
            FirstScene.Managers();
            Store store = Scene.Store();
            GameManager.Instance.storeBtnClicked = storeBtn;
            GameManager.Instance.timerLevelStoreCall = timer;
            MenuManager.Instance.PushMenu(State.Store);
            Host.Advance(0.1f);
            Assert.Equal(!storeBtn && !timer, store.getItFreeBtn.activeSelf);
            Assert.Equal(storeBtn && !timer, store.adsFreeBtn.activeSelf);
            Assert.Equal(timer, store.timerLabel.gameObject.activeSelf && store.itemUnlockTimer.gameObject.activeSelf);
        }

        FirstScene.Managers();
        Store shop = Scene.Store();
        // Pushing the map first gives the store a menu to go back to when it closes.
        MenuManager.Instance.PushMenu(State.MapScreen);
        GameManager.Instance.storeBtnClicked = true;
        GameManager.Instance.timerLevelStoreCall = true;
        MenuManager.Instance.PushMenu(State.Store);
        Host.Advance(0.1f);
        shop.CloseBtnCallBack();
        Host.Advance(0.4f);
        Assert.True(shop.gameObject.activeSelf);
        // 0.4 seconds into the close animation, the first child is scaled to 0.2, within three
        // decimal places.
        Assert.Equal(0.2f, shop.transform.GetChild(0).localScale.x, 3);
        Host.Advance(0.2f);
        Assert.False(shop.gameObject.activeSelf);
        Assert.Equal(State.MapScreen, GameManager.Instance.currentState);
        // Closing the store clears both layout flags.
        Assert.False(GameManager.Instance.storeBtnClicked || GameManager.Instance.timerLevelStoreCall);
    }

    /// <summary>
    /// Presses every purchase button, with restore last.
    /// </summary>
    static void PressPurchaseButtons(Store store)
    {
        store.UnlockItemsCallBack();
        store.UnlockLevelsCallBack();
        store.UnlockEverthingsCallBack();
        store.RemoveAdsCallBack();
        store.RestoreBtnCallBack();
    }

    [Fact]
    public void PurchasesBuyOnlyWhatTheAppStoreAnswersPaidAndRestoreFindsIt()
    {
        FirstScene.Managers();
        PressPurchaseButtons(Scene.Store());
        // With the default unpaid answer, nothing is recorded as bought.
        Assert.Empty(InAppPurchases.Instance.boughtProducts);
        AppStore.AnswerPaidInTest(true);
        try
        {
            PressPurchaseButtons(Scene.Store());
            // The expected order follows the button order: items, levels, everything, then remove
            // ads.
            string[] all = { InAppPurchases.allDecoration, InAppPurchases.allLevels, InAppPurchases.fullVersion, InAppPurchases.removeAds };
            Assert.Equal(all, InAppPurchases.Instance.boughtProducts);
            FirstScene.Managers();
            // On fresh managers, restore alone must bring back all four products.
            Scene.Store().RestoreBtnCallBack();
            Assert.Equal(all, InAppPurchases.Instance.boughtProducts);
        }
        finally
        {
            AppStore.AnswerPaidInTest(false);
        }
    }

    [Fact]
    public void AdsShowAndUnlockTheirItemsAndRewardOnlyAnEnabledLevel()
    {
        DressUp dress = Scene.DressUp();
        int shown = ConsoliAds.Instance.interstitialsShown;
        // LockClicked opens the store, so the get-it-free callback can show an interstitial and
        // close it.
        dress.LockClicked();
        Host.Advance(0.1f);
        Store.Instance.GetItForFreeBtnCallback();
        Assert.Equal((shown + 1, false), (ConsoliAds.Instance.interstitialsShown, Store.Instance.gameObject.activeSelf));

        // The second interstitial unlocks the eyeliner drag and hides the lock button.
        dress.OnLockButtonClicked();
        Assert.Equal(shown + 2, ConsoliAds.Instance.interstitialsShown);
        Assert.True(dress.eyeLinerDragable.GetComponent<DragAndDropObject>().enabled);
        Assert.False(dress.lockButton.activeSelf);

        GameObject videoLock = dress.karaChat[0];
        dress.VideolockCallBack(videoLock);
        Assert.False(videoLock.activeSelf);
        videoLock.SetActive(true);
        // With the dress screen inactive, the rewarded video for 2 must leave the re-enabled video
        // lock showing.
        dress.gameObject.SetActive(false);
        ConsoliAds.Instance.ShowRewardedVideo(2);
        Assert.True(videoLock.activeSelf);
    }
}

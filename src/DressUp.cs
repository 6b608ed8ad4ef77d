/*
 * Runs a dress-up level in Unity. An intro animation brings two characters in, and the player then
 * picks hair, tops, skirts, complete dresses, shoes, lipstick and eyeliner. Level completion leads
 * through a fade and a bag-pack game to a random gift and back to the map. Most public methods
 * either start a TransitionMove, TransitionScale, TransitionAlpha or TransitionRotate, or react
 * once one has finished, so the flow advances in small steps keyed to the position of those
 * components on each GameObject. Clothing swaps come in two halves: a click records the chosen
 * index and moves the piece away, and a later "out from screen" call applies the sprite and brings
 * the piece back, with a guard flag blocking clicks in between. Five used flags record progress:
 * CompleteItem shows the level-complete button once all of them are set, and
 * TaskListTickController mirrors them as ticks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GAF.Core;
using UnityEngine.UI;

public class DressUp : BaseMenu
{
    /// <summary>
    /// Unity constructs MonoBehaviour components itself, so this constructor does no setup;
    /// initialization happens in Start.
    /// </summary>
    DressUp()
    {
    }
    private static DressUp instance;
    /// <summary>
    /// Finds the scene's DressUp on first access and caches it. Unity's overloaded null check makes
    /// a destroyed instance trigger a new search, and if no DressUp is in the scene this returns
    /// null.
    /// </summary>
    public static DressUp Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<DressUp>();
            }
            return instance;
        }
    }
    public GameObject[] menuButtonItems;
    /// <summary>
    /// Toggle state for OnMenuButtonClicked; false means the menu items are currently retracted.
    /// </summary>
    private bool isMenuButtonPressed;
    public GameObject sideMenuMain;
    public GameObject[] sideBars;
    public GameObject tasklistButton;
    public GameObject taskPopup;

    /// <summary>
    /// Progress flags, each set true by its apply method and never cleared here.
    /// isCompleteDressUsed is set by tops, skirts and complete dresses alike.
    /// </summary>
    public bool isHairUsed;
    public bool isShoesUsed;
    public bool isCompleteDressUsed;
    public bool isLipstickUsed;
    public bool isEyeLinerUsed;

    public GameObject hairTick;
    public GameObject dressTick;
    public GameObject shoeTick;
    public GameObject lipstickTick;
    public GameObject eyelinerTick;
    public GameObject levelCompleteButton;
    public GameObject giftPopUp;
    public GameObject openGiftBox, closeGiftBox;
    public GameObject[] gifts;
    /// <summary>
    /// Gift chosen by GiftButtonClicked, kept so that GirftTransitionComplete animates the same
    /// gift.
    /// </summary>
    private int giftNumber;
    /// <summary>
    /// Lock object passed to VideolockCallBack, which is hidden when the rewarded video completes.
    /// </summary>
    private GameObject subItemLock;
    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
    public Image soundBtn;
    public GameObject taskMenuTransitions;

    public Sprite musicOnSprite;
    public Sprite musicOffSprite;
    public Image musicBtn;

    public Image girlDressTop;
    public Image girlDressBottom;
    public Image girlHair;
    public Image girlCompleteDress;
    public Image girlShoes;

    public Sprite[] dressesTop;
    public Sprite[] dressesBottom;
    public Sprite[] hairs;
    public Sprite[] completeDress;

    public Sprite[] shoes;
    /// <summary>
    /// Guards against a new pick while a swap transition is running; each is set on click and
    /// cleared by the matching "out from screen" callback. isDressClickable is shared by tops and
    /// skirts, so neither can start while the other is in flight.
    /// </summary>
    private bool isDressClickable;
    private bool isHairClickable;
    private bool isCompleteDressClickable;
    private bool isShoeClickable;

    /// <summary>
    /// Indices picked on click, applied to sprites only after the piece has moved off screen.
    /// </summary>
    private int girlShoeChange;
    private int dressNumberChange, bottomNumberChange;
    private int girlCompleteDressChange;
    public GameObject menuButton;
    public GameObject dressHand;
    public GameObject hairHand;
    public GameObject lipstickHand;
    public GameObject shoeHand;
    public GameObject eyeLinerHand;

    public bool isDressHandActive;
    public bool isHairHandActive;
    public bool isBandHandActive;
    public bool isShoeHandActive;

    public GameObject girlMainCharacter;

    private bool isSideBarIn;
    /// <summary>
    /// Makes CharacterAppear play its transition at most once.
    /// </summary>
    private bool characterAppearFirst;

    public GameObject[] karaChat;
    public GameObject[] karaFriendChat;
    public GameObject lockButton;
    public GameObject animationObject;
    public GameObject kara, sara;
    public GameObject dressUpLevel;
    /// <summary>
    /// Intro step counter: 0 before Kara enters, 1 after KaraNSaraCameInScene sends her in, and 2
    /// after PlaySoundGirlIn sends Sara in.
    /// </summary>
    private int secondTransition;
    /// <summary>
    /// Makes the first StartAnimation call start the intro clip, while later calls reverse Kara's
    /// move instead.
    /// </summary>
    private bool firstTimeAnimationCall;

    // Use this for initialization 
    void Start()
    {
        // Opens the start popup and hides the level-complete button, gift popup and open gift box,
        // which are shown again only at the end of the level.
        MenuManager.Instance.PushMenu(GameManager.GameState.StartPopUp);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.level1);
        levelCompleteButton.SetActive(false);
        giftPopUp.SetActive(false);
        openGiftBox.SetActive(false);
        
      
    }

    public void LevelStart()
    {
        // Reached by Invoke 19 seconds after the intro clip starts; it sends Sara back out by
        // reversing her TransitionMove.
        sara.GetComponent<TransitionMove>().playReverse();
    }
    public Image eyelinerOnGirlImage;
    public Image lipstickOnGirlImage;
    public Sprite[] eyelinerOnGirlSprite;
    public Sprite[] lipstickOnGirlSprite;
    public GameObject lipStickDragable;
    public GameObject eyeLinerDragable;
    public GameObject completeDressDragable;
    public GameObject shoeDragable;

    /// <summary>
    /// Lipstick is applied immediately, with no transition. The index must be within
    /// lipstickOnGirlSprite, and the image is enabled so a hidden layer becomes visible.
    /// </summary>
    public void LipStickOnGirl(int lipSTickNumber)
    {
        lipstickOnGirlImage.enabled = true;
        lipstickOnGirlImage.sprite = lipstickOnGirlSprite[lipSTickNumber];
        isLipstickUsed = true;
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void EyeLinerOnGirl(int eyeLinerNumber)
    {
        eyelinerOnGirlImage.enabled = true;
        eyelinerOnGirlImage.sprite = eyelinerOnGirlSprite[eyeLinerNumber];
        isEyeLinerUsed = true;
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    /// <summary>
    /// Shows an interstitial, then enables the eyeliner's DragAndDropObject; CompleteItem enables
    /// only that object's collider.
    /// </summary>
    public void OnLockButtonClicked()
    {
        ConsoliAds.Instance.ShowInterstitial(0);
        eyeLinerDragable.GetComponent<DragAndDropObject>().enabled = true;
        lockButton.SetActive(false);
    }
    void Update()
    {
       
    }
    public void StartAnimation()
    {
        if (!firstTimeAnimationCall)
        {
            // Invoke takes the method name as a string, so renaming StartAnimationPlay, LevelStart
            // or any other Invoke target breaks the delayed call without a compile error.
            Invoke("StartAnimationPlay", 1f);
            firstTimeAnimationCall = true;
        }
        else
        {
            kara.GetComponent<TransitionMove>().playReverse();
        }
    }
    private void StartAnimationPlay()
    {
        // Restarts the GAF clip at frame 0 together with its audio, and schedules LevelStart 19
        // seconds later.
        animationObject.GetComponent<GAFMovieClip>().gotoAndPlay(0);
        animationObject.GetComponent<AudioSource>().Play();
        Invoke("LevelStart", 19f);
    }
    public void KaraNSaraCameInScene()
    {
        // Only the first call (counter 0) sends Kara in; repeated calls do nothing.
        if (secondTransition == 0)
        {
            secondTransition++;
            kara.GetComponent<TransitionMove>().playForward();
        }
    }

    public void PlaySoundGirlIn()
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.uiItemApeear);
        // With the counter at 1, Sara is sent in and the counter becomes 2. On any other value,
        // the dress-up level is shown, the intro's parent object is hidden and the main character
        // is brought in. Example: after Kara's entry the counter is 1, so the first call sends
        // Sara; the next call, at 2, shows the level.
        if (secondTransition == 1)
        {
            sara.GetComponent<TransitionMove>().playForward();
            secondTransition++;
        }
        else
        {
            dressUpLevel.SetActive(true);
            animationObject.transform.parent.gameObject.SetActive(false);
            CharacterAppear();
        }
    }
    
    private void ShowGiftBox()
    {
        giftPopUp.SetActive(true);
        
    }
   
    public void OnMenuButtonClicked()
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
        // Each click flips the menu: a closed menu opens by playing every item's move forward, and
        // an open one closes by playing them in reverse. Items are activated in both branches so
        // the reverse transition runs on active objects.
        if (!isMenuButtonPressed)
        {
            isMenuButtonPressed = true;
            for (int i = 0; i < menuButtonItems.Length; i++)
            {
                menuButtonItems[i].SetActive(true);
                menuButtonItems[i].GetComponent<TransitionMove>().playForward();
            }
            
        }
        else
        {
            isMenuButtonPressed = false;
            for (int i = 0; i < menuButtonItems.Length; i++)
            {
                menuButtonItems[i].SetActive(true);
                menuButtonItems[i].GetComponent<TransitionMove>().playReverse();
            }
          

        }
    }
    public void ShoesButtonClicked(int shoesNumber)
    {
        // A click during an unfinished shoe swap is ignored. The stored index is applied only in
        // WhenShoesIsOutFromScreen, after move [0] has taken the shoes away.
        if (!isShoeClickable)
        {
            isShoeClickable = true;
            tasklistButton.GetComponent<TransitionRotate>().playForward();
            girlShoeChange = shoesNumber;
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
            girlShoes.GetComponents<TransitionMove>()[0].playForward();
            isShoesUsed = true;
        }
    }

    public void WhenShoesIsOutFromScreen()
    {
        isShoeClickable = false;
        // Second half of the shoe swap: clicks reopen, the return move [1] starts and the stored
        // sprite is set in the same step.
        girlShoes.GetComponents<TransitionMove>()[1].playForward();
        girlShoes.enabled = true;
        girlShoes.sprite = shoes[girlShoeChange];
    }
    public void HairtButtonClicked(int HairNumber)
    {
        // Hair changes instantly, with no guard or transition; the index must be within hairs.
        girlHair.sprite = hairs[HairNumber];
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
        isHairUsed = true;
    }

    public void SideBarIn(int sideBarNumber)
    {
        // Keeps only one side bar active: all are hidden, the chosen one slides in and the main
        // side menu slides out. Index 2 plays a different sound cue.
        for (int i = 0; i < sideBars.Length; i++)
        {
            sideBars[i].SetActive(false);
        }
        sideBars[sideBarNumber].SetActive(true);
        sideBars[sideBarNumber].GetComponent<TransitionMove>().playForward();
        sideMenuMain.GetComponent<TransitionMove>().playReverse();
        if (sideBarNumber == 2)
        {
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.getting_late);
        }
        else
        {
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
        }

    }
    public void CompleteItem(int complete)
    {
        // Closes side bar "complete" and slides the main menu back. GetChild throws unless
        // sideMenuMain has at least five children.
        sideBars[complete].GetComponent<TransitionMove>().playReverse();
        sideMenuMain.GetComponent<TransitionMove>().playForward();
        for (int i = 0; i < 5; i++)
        {
            sideMenuMain.transform.GetChild(i).gameObject.SetActive(true);
        }
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
        GameManager.Instance.TaskCompleteParticle();
        // The level-complete button appears only on the CompleteItem call made once all five used
        // flags are true.
        if (isHairUsed == true && isLipstickUsed == true && 
            isCompleteDressUsed == true && isShoesUsed == true && isEyeLinerUsed == true)
        {
            levelCompleteButton.SetActive(true);
        }
        // Sets every active TransitionScale under sideMenuMain, including one on sideMenuMain
        // itself, to zero scale; SideBarMainItemBarIn later plays these same components forward.
        for (int i = 0; i < sideMenuMain.transform.GetComponentsInChildren<TransitionScale>().Length; i++)
        {
            sideMenuMain.transform.GetComponentsInChildren<TransitionScale>()[i].transform.localScale = new Vector2(0f, 0f);
        }
        // Picks which tool becomes draggable next and shows its hand hint: 0 is lipstick; 1 is
        // eyeliner (collider only); 2 is the complete dress, with the girl's scale and third move
        // reversed; 3 is shoes. Any other value runs only the shared steps above.
        if (complete == 0 )
        {
            lipstickHand.SetActive(true);
            lipStickDragable.GetComponent<DragAndDropObject>().enabled = true;
            lipStickDragable.GetComponent<BoxCollider2D>().enabled = true;
        }
        else if (complete == 1)
        {
            eyeLinerHand.SetActive(true);
            eyeLinerDragable.GetComponent<BoxCollider2D>().enabled = true;
        }
        else if (complete == 2)
        {
            dressHand.SetActive(true);
            Instance.girlMainCharacter.GetComponent<TransitionScale>().playReverse();
            Instance.girlMainCharacter.GetComponents<TransitionMove>()[2].playReverse();
            completeDressDragable.GetComponent<DragAndDropObject>().enabled = true;
            completeDressDragable.GetComponent<BoxCollider2D>().enabled = true;
        }
        else if (complete == 3)
        {
            shoeHand.SetActive(true);
            shoeDragable.GetComponent<DragAndDropObject>().enabled = true;
            shoeDragable.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public void LockClicked()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.Store);
    }
    /// <summary>
    /// Only turns ticks on, so a tick stays visible once its flag was true when the list opened.
    /// </summary>
    void TaskListTickController()
    {
        if(isHairUsed)
        {
            hairTick.SetActive(true);
        }
        if (isLipstickUsed)
        {
            lipstickTick.SetActive(true);
        }
        if (isShoesUsed)
        {
            shoeTick.SetActive(true);
        }
        if (isCompleteDressUsed)
        {
            dressTick.SetActive(true);
        }
        if (isEyeLinerUsed)
        {
            eyelinerTick.SetActive(true);
        }
    }

   
    public void GiftButtonClicked()
    {
        // Integer Random.Range excludes the upper bound, so giftNumber is 0 to 3 and gifts needs
        // at least four entries.
        giftNumber = Random.Range(0, 4);
        openGiftBox.SetActive(true);
        closeGiftBox.SetActive(false);
        gifts[giftNumber].SetActive(true);
        gifts[giftNumber].gameObject.GetComponent<TransitionMove>().playForward();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.giftOpen);
        // Two timers start from the same click: the open box fades after 1 second, and after 4
        // seconds the popup closes and the map screen is pushed.
        Invoke("CloseGiftPopUp", 4f);
        Invoke("OpenGiftBoxClose", 1f);
        
    }
    void OpenGiftBoxClose()
    {
        openGiftBox.GetComponent<TransitionAlpha>().playForward();
    }
    public void GirftTransitionComplete()
    {
        // Plays the second TransitionScale on the gift last chosen in GiftButtonClicked; before
        // any gift is opened, giftNumber is 0.
        gifts[giftNumber].gameObject.GetComponents<TransitionScale>()[1].playForward();
    }
    void CloseGiftPopUp()
    {
        giftPopUp.SetActive(false);
        MenuManager.Instance.PushMenu(GameManager.GameState.MapScreen);
    }

    public void SoundBtnCallBack()
    {
        // The button's sprite is the on/off state, so any sprite other than soundOnSprite counts
        // as off and the click turns sound on. This toggle mutes both BGM and one-shot sources and
        // stores the flag as the string "True" or "False".
        if (soundBtn.sprite == soundOnSprite)
        {
            soundBtn.sprite = soundOffSprite;
            GameManager.Instance.gameStats.IsSoundOn = "False";
            SoundManager.Instance.BGM.mute = true;
            SoundManager.Instance.oneshot.mute = true;
        }
        else
        {
            soundBtn.sprite = soundOnSprite;
            GameManager.Instance.gameStats.IsSoundOn = "True";
            SoundManager.Instance.BGM.mute = false;
            SoundManager.Instance.oneshot.mute = false;
        }
    }

    public void TakListButtonClickedCallBack()
    {  
        // Rotates the task button, shows the popup, slides the panel in with move [0] and
        // refreshes the ticks. The panel's moves are used by position: [0] opens, [1] is
        // TaskMenuTransitionController, [2] closes and [3] is ReverseTaskMenu.
        tasklistButton.GetComponent<TransitionRotate>().playForward();
        taskPopup.SetActive(true);
        taskMenuTransitions.GetComponents<TransitionMove>()[0].playForward();
        TaskListTickController();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void OnTaskListCloseButtonCallBack()
    {
        tasklistButton.GetComponent<TransitionRotate>().playForward();
        taskMenuTransitions.GetComponents<TransitionMove>()[2].playForward();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

    public void TaskMenuTransitionController()
    {
        taskMenuTransitions.GetComponents<TransitionMove>()[1].playForward();
    }
    public void ReverseTaskMenu()
    {
        taskMenuTransitions.GetComponents<TransitionMove>()[3].playForward();
        // Deactivates the popup 0.4 seconds after move [3] starts.
        Invoke("TaskListTransitionComplete", 0.4f);
    }
    void TaskListTransitionComplete()
    {
        taskPopup.SetActive(false);
    }

    public void GiftBoxSecondTransition()
    {
        closeGiftBox.GetComponents<TransitionScale>()[1].playForward();
    }

    public void InMenuMusicBtnCallBack()
    {
        // The music toggle reads its state from musicBtn's sprite and mutes only BGM.
        if(musicBtn.sprite == musicOnSprite)
        {
            musicBtn.sprite = musicOffSprite;
            GameManager.Instance.gameStats.IsMusicOn = "False";
            SoundManager.Instance.BGM.mute = true;
        }
        else
        {
            musicBtn.sprite = musicOnSprite;
            GameManager.Instance.gameStats.IsMusicOn = "True";
            SoundManager.Instance.BGM.mute = false;
        }
    }


    public void InMenuSoundBtnCallBack()
    {
        // Unlike SoundBtnCallBack, this mutes only the one-shot source, though it uses the same
        // soundBtn image and IsSoundOn flag.
        if (soundBtn.sprite == soundOnSprite)
        {
            soundBtn.sprite = soundOffSprite;
            GameManager.Instance.gameStats.IsSoundOn = "False";
            SoundManager.Instance.oneshot.mute = true;
        }
        else
        {
            soundBtn.sprite = soundOnSprite;
            GameManager.Instance.gameStats.IsSoundOn = "True";
            SoundManager.Instance.oneshot.mute = false;
        }
    }

    void OnDisable()
    {
        // Paired with the subscription in OnEnable, so the handler is registered once per enable
        // and removed on disable or destruction.
        ConsoliAds.onRewardedVideoAdCompletedEvent -= GainRewardAfterRewardedVideoCompelete;
    }
    void OnEnable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent += GainRewardAfterRewardedVideoCompelete;

    }

    void GainRewardAfterRewardedVideoCompelete()
    {
        // Hides whichever lock the most recent VideolockCallBack stored.
        subItemLock.SetActive(false);
    }

    public void VideolockCallBack(GameObject sender)
    {
        // The sender is stored before the video is shown so the completion handler knows which
        // lock to hide; a second call before completion replaces it.
        subItemLock = sender;
        ConsoliAds.Instance.ShowRewardedVideo(2);
    }
    public void InMenuHomeButtonCallBack()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.MapScreen);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
    }

   

    public void TopButtonClicked(int topNumber)
    {
        // Shares isDressClickable with skirts. Records the index, also in GameManager.dressNumber,
        // starts move [0] and hides the complete dress, so a top and a complete dress never show
        // together. WhenDressIsOutFromScreen applies the sprite.
        if (!isDressClickable)
        {
            isDressClickable = true;
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
            GameManager.Instance.TaskCompleteParticle();
            dressNumberChange = topNumber;
            girlDressTop.GetComponents<TransitionMove>()[0].playForward();
            isCompleteDressUsed = true;
            girlDressTop.enabled = true;
            GameManager.Instance.dressNumber = topNumber;
            girlCompleteDress.enabled = false;
        }
    }
    public void WhenDressIsOutFromScreen()
    {
        isDressClickable = false;
        // Reopens top and skirt clicks and brings the top back with move [1], carrying the stored
        // sprite.
        girlDressTop.GetComponents<TransitionMove>()[1].playForward();
        girlDressTop.sprite = dressesTop[dressNumberChange];
        girlDressTop.enabled = true;
    }
    public void CompleteDressButtonClicked(int dressCompleteNumber)
    {
        // Hides the top and bottom images so only the complete dress shows.
        // WhenCompleteDressIsOutFromScreen applies the stored sprite with move [1].
        if (!isCompleteDressClickable)
        {
            isCompleteDressClickable = true;
            tasklistButton.GetComponent<TransitionRotate>().playForward();
            girlCompleteDressChange = dressCompleteNumber;
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
            girlCompleteDress.GetComponents<TransitionMove>()[0].playForward();
            isCompleteDressUsed = true;
            girlDressTop.enabled = false;
            girlDressBottom.enabled = false;
        }
    }
    public void WhenCompleteDressIsOutFromScreen()
    {
        isCompleteDressClickable = false;
        girlCompleteDress.GetComponents<TransitionMove>()[1].playForward();
        girlCompleteDress.enabled = true;
        girlCompleteDress.sprite = completeDress[girlCompleteDressChange];
    }
    public void WhenSkirtIsOutFromScreen()
    {
        // Skirts use move indices the reverse of tops: SkirtButtonClicked plays [1] to take the
        // skirt away, and this method sets the sprite, clears the shared guard and plays [0] to
        // bring it back.
        girlDressBottom.sprite = dressesBottom[bottomNumberChange];
        girlDressBottom.enabled = true;
        isDressClickable = false;
        girlDressBottom.GetComponents<TransitionMove>()[0].playForward();
    }
    public void SkirtButtonClicked(int skirtNumber)
    {
        if (!isDressClickable)
        {
            isDressClickable = true;
            bottomNumberChange = skirtNumber;
            girlDressBottom.GetComponents<TransitionMove>()[1].playForward();
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
            isCompleteDressUsed = true;
            girlCompleteDress.enabled = false;
        }
    }

    public void LevelComplete()
    {
        menuButton.SetActive(false);
        levelCompleteButton.SetActive(false);
        sideMenuMain.GetComponent<TransitionMove>().playReverse();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.wonderfull);
        // Starts the end sequence with blackImage's first TransitionAlpha. BlackImagefadeOut then
        // plays the second alpha and activates the bag-pack game, BlacImageFinish hides the image,
        // and ShowGiftBoxAfterBagPack opens the gift popup 0.5 seconds later.
        blackImage.GetComponents<TransitionAlpha>()[0].playForward();
    }
    public GameObject bagPackGame;
    public GameObject blackImage;
    public GameObject clue;
    public void BlackImagefadeOut()
    {
        blackImage.GetComponents<TransitionAlpha>()[1].playForward();
        bagPackGame.SetActive(true);
    }
    public void BlacImageFinish()
    {
        blackImage.SetActive(false);
    }

    public void ShowGiftBoxAfterBagPack()
    {
        Invoke("ShowGiftBox", 0.5f);
    }
    public void GirlInCompleted()
    {
        // Shows the hair hint and slides the main side menu in through StartGameFromStart.
        hairHand.SetActive(true);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.uiItemApeear);
        StartGameFromStart();
        for (int i = 0; i < sideMenuMain.transform.GetComponentsInChildren<TransitionScale>().Length; i++)
        {
            sideMenuMain.transform.GetComponentsInChildren<BoxCollider2D>()[0].enabled = true;
        }
    }

    public void CharacterAppear()
    {
        // Plays the girl's move [0] only once, however often PlaySoundGirlIn reaches this method.
        if (!characterAppearFirst)
        {
            characterAppearFirst = true;
            girlMainCharacter.GetComponents<TransitionMove>()[0].playForward();
        }
    }
    public void SideBarMainItemBarIn()
    {
        if (!isSideBarIn)
        {
            // Plays forward every active TransitionScale under sideMenuMain, the same components
            // that CompleteItem sets to zero scale.
            for (int i = 0; i < sideMenuMain.transform.GetComponentsInChildren<TransitionScale>().Length; i++)
            {
                sideMenuMain.transform.GetComponentsInChildren<TransitionScale>()[i].playForward();
            }
        }
    }
    public void CharacterAppearOtherTransition()
    {
        // Plays the girl's move [1], the next step after the entry move started by
        // CharacterAppear.
        girlMainCharacter.GetComponents<TransitionMove>()[1].playForward();
    }
    public void StartGameFromStart()
    {
        sideMenuMain.GetComponent<TransitionMove>().playForward();     
    }
}

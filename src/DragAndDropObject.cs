/*
 * Makes a UI element draggable across a canvas and turns where it is dropped or rubbed into game
 * progress, with the meaning of each object chosen by the current
 * GameManager.Instance.currentState and by the exact GameObject name. A drag records the element's
 * start position and hides the scene's matching hint hand in OnBeginDrag, follows the pointer in
 * OnDrag, and in OnEndDrag usually snaps back and shows the hint again. Drops are resolved in
 * OnTriggerEnter2D, while OnTriggerStay2D and OnTriggerExit2D start and stop a repeating
 * StartFillingBar that fills a progress bar while the user rubs over itemToRub. Progress lives in
 * the singletons Cleaning, DressUp, CarRepair, GameManager, InjectionController and RoomSearch.
 * Follow-up steps are scheduled with Invoke by method-name string, so renaming any of those
 * methods breaks the call without a compile error.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Drag and click callbacks come through the UI event system, while the trigger callbacks need a 2D
/// collider on this object and on the target, with a Rigidbody2D on at least one of the two.
/// </summary>
public class DragAndDropObject : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerClickHandler
{
    /// <summary>
    /// Each value picks a path through the handlers: DragDrop spawns itemToSpawn once at
    /// itemDropBase, DragRubExit skips OnTriggerEnter2D and uses the stay/exit rubbing logic,
    /// DragSubMenuAppear reacts only to clicks and ignores drags, SimpleDragDrop runs the
    /// per-scene, per-name logic on reaching itemDropBase, and SimpleNotReturn locks the item on
    /// its first trigger contact.
    /// </summary>
    public enum ActionOnItem
    {
        DragDrop,
        DragRubExit,
        DragSubMenuAppear,
        RemoveAddItems,
        SimpleDragDrop,
        SimpleNotReturn

    };
    /// <summary>
    /// Public, so it is set per object in the Inspector; every handler branches on it before
    /// anything else.
    /// </summary>
    public ActionOnItem actionOnItem;
    /// <summary>
    /// World-space position of the RectTransform, captured in OnBeginDrag and written back whenever
    /// an item snaps home, in OnEndDrag, OnTriggerEnter2D, StartFillingBar and
    /// RemoveEyeDropBottle2.
    /// </summary>
    Vector3 startPosition;
    public GameObject itemToSpawn;
    public GameObject itemDropBase;
    public GameObject itemToRub;
    public GameObject subItemHolder;
    /// <summary>
    /// Latch that lets a drop onto itemDropBase be handled at most once. DragDrop never clears it,
    /// so only one spawn ever happens; most SimpleDragDrop branches clear it again so the next drop
    /// is accepted, and a name that matches no branch leaves it set, after which later drops are
    /// ignored.
    /// </summary>
    bool isItemInstantiated;
    /// <summary>
    /// Canvas-local pointer position, written by ScreenPointToLocalPointInRectangle on each OnDrag.
    /// </summary>
    Vector2 pos;

    /// <summary>
    /// Found by tag in Start, so the scene needs an object tagged "Canvas" that carries a Canvas
    /// component; otherwise GetComponent is called on null and Start throws, and every later OnDrag
    /// fails on myCanvas.
    /// </summary>
    Canvas myCanvas;

    /// <summary>
    /// True while a StartFillingBar repeat is scheduled. OnTriggerStay2D fires on every physics
    /// step of an overlap, and this flag keeps it from scheduling a second repeat; OnTriggerExit2D
    /// clears it.
    /// </summary>
    bool isRubbing;
    public GameObject barFiller;
    /// <summary>
    /// Interval in seconds between StartFillingBar ticks, not the total time. The first tick only
    /// shows the bar and each later tick adds 0.05, so an empty bar needs about 21 ticks; at 0.1 it
    /// fills roughly two seconds after the rub starts.
    /// </summary>
    public float timeToCompleteRubbing;
    /// <summary>
    /// Shown by WaitForDeactive after a BackPack drop and hidden by RemoveEyeDropBottle.
    /// </summary>
    public GameObject itemActiveOnCollision;
    /// <summary>
    /// True from the first OnDrag until OnEndDrag. Rubbing starts only while it is set, and
    /// StartFillingBar completes the bar only if it is still set.
    /// </summary>
    bool userRub;

    bool isSeesiorTrigger;
    bool isChawlkTrigger;
    /// <summary>
    /// Collider object the "bottle Right" item was dropped on, stored so RemoveEyeDropBottle2 can
    /// hide it two seconds later.
    /// </summary>
    GameObject eyeDropTarget;
    // Use this for initialization
    void Start()
    {
        // FindGameObjectWithTag returns the first match only, so with several tagged canvases the
        // drag math uses whichever one Unity finds.
        myCanvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Canvas>();
    }

    // Update is called once per frame
    void Update()
    {

    }



    #region Event Interfaces Implementation
    /// <summary>
    /// Only DragSubMenuAppear items with a subItemHolder react. The holder needs a TransitionMove
    /// and this object a Button; making the Button non-interactable keeps a second click from
    /// replaying the transition.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (actionOnItem == ActionOnItem.DragSubMenuAppear && subItemHolder != null)
        {
            subItemHolder.GetComponent<TransitionMove>().playForward();
            GetComponent<Button>().interactable = false;

        }
    }


    /// <summary>
    /// DragSubMenuAppear items never move, so nothing is recorded for them. For the others the
    /// start position is saved first, then the hint hand for this tool is hidden, picked by scene
    /// and by the exact, case-sensitive object name.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (actionOnItem != ActionOnItem.DragSubMenuAppear)
        {

            // World position rather than anchoredPosition, matching the world-space assignment in
            // OnDrag, so writing it back returns the element to the same spot whatever its parent.
            startPosition = GetComponent<RectTransform>().position;
            if (GameManager.Instance.currentState == GameManager.GameState.Cleaning)
            {
                if (transform.name == "bottle Right")
                {
                    // Alpha 255 makes the tool fully opaque while it is held; OnEndDrag sets alpha
                    // 1 out of 255 for most tools, which leaves them almost invisible once
                    // released.
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    Cleaning.Instance.bottleDragInEye.SetActive(false);
                }
                else if (transform.name == "bottle Left")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    Cleaning.Instance.eyeDropHand.SetActive(false);
                }
                else if (transform.name == "Brush")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    Cleaning.Instance.hairHand.SetActive(false);

                }
                else if (transform.name == "Bandage")
                {
                    Cleaning.Instance.bandageHand.SetActive(false);
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                }
                else if (transform.name == "Sponge")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    Cleaning.Instance.spongeHand.SetActive(false);
                }
                else if (transform.name == "injection")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    Cleaning.Instance.injectionHand.SetActive(false);
                }
            }
            else if (GameManager.Instance.currentState == GameManager.GameState.Dressup)
            {
                // Whichever of the five dress-up items is picked up, all five hint hands are
                // hidden, not only the matching one.
                if (transform.name == "Complete Dress")
                {
                    DressUp.Instance.dressHand.SetActive(false);
                    DressUp.Instance.hairHand.SetActive(false);
                    DressUp.Instance.lipstickHand.SetActive(false);
                    DressUp.Instance.shoeHand.SetActive(false);
                    DressUp.Instance.eyeLinerHand.SetActive(false);
                }
                else if (transform.name == "Hair")
                {
                    DressUp.Instance.dressHand.SetActive(false);
                    DressUp.Instance.hairHand.SetActive(false);
                    DressUp.Instance.lipstickHand.SetActive(false);
                    DressUp.Instance.shoeHand.SetActive(false);
                    DressUp.Instance.eyeLinerHand.SetActive(false);
                }
                else if (transform.name == "LipStick")
                {
                    DressUp.Instance.dressHand.SetActive(false);
                    DressUp.Instance.hairHand.SetActive(false);
                    DressUp.Instance.lipstickHand.SetActive(false);
                    DressUp.Instance.shoeHand.SetActive(false);
                    DressUp.Instance.eyeLinerHand.SetActive(false);
                }
                else if (transform.name == "shoes")
                {
                    DressUp.Instance.dressHand.SetActive(false);
                    DressUp.Instance.hairHand.SetActive(false);
                    DressUp.Instance.lipstickHand.SetActive(false);
                    DressUp.Instance.shoeHand.SetActive(false);
                    DressUp.Instance.eyeLinerHand.SetActive(false);
                }
                else if (transform.name == "eyeLiner")
                {
                    DressUp.Instance.dressHand.SetActive(false);
                    DressUp.Instance.hairHand.SetActive(false);
                    DressUp.Instance.lipstickHand.SetActive(false);
                    DressUp.Instance.shoeHand.SetActive(false);
                    DressUp.Instance.eyeLinerHand.SetActive(false);
                }
            }
            else if (GameManager.Instance.currentState == GameManager.GameState.CarRepair)
            {
                if (transform.name == "Brush")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    CarRepair.Instance.brushHand.SetActive(false);
                }
                else if (transform.name == "screw")
                {
                    CarRepair.Instance.tyreHand.SetActive(false);
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                }
                else if (transform.name == "blub")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    CarRepair.Instance.bulbHand.SetActive(false);
                }
                else if (transform.name == "wire")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    CarRepair.Instance.wireHand.SetActive(false);
                }
                else if (transform.name == "ScratchRemove")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    // Every entry of scratchHand is hidden; an empty array leaves nothing to hide.
                    for (int i = 0; i < CarRepair.Instance.scratchHand.Length; i++)
                    {
                        CarRepair.Instance.scratchHand[i].SetActive(false);
                    }
                }
                else if (transform.name == "screw drive")
                {
                    // The "screw drive" tool keeps its current colour, unlike the other CarRepair
                    // tools.
                    CarRepair.Instance.screwHand.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Reads Input.mousePosition rather than eventData and converts it to a canvas-local point,
    /// then back to world space through the canvas transform, so the element follows the pointer in
    /// the canvas's own coordinates. Setting userRub here, and not in OnBeginDrag, means rubbing
    /// only counts once the pointer has moved.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (actionOnItem != ActionOnItem.DragSubMenuAppear)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
            userRub = true;
            transform.position = myCanvas.transform.TransformPoint(pos);
        }
    }

    /// <summary>
    /// userRub is cleared before anything else, so a StartFillingBar tick that comes after release
    /// cannot complete the bar. The rest restores hint hands and snaps tools home, chosen by scene
    /// and by name; names with no branch stay where they were dropped.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        userRub = false;

        if (actionOnItem != ActionOnItem.DragSubMenuAppear)
        {
            if (GameManager.Instance.currentState == GameManager.GameState.Dressup)
            {
                if (transform.name == "Complete Dress")
                {
                    // isDressHandActive is set in OnTriggerEnter2D after a successful drop; once
                    // it is true, a release neither shows the hint again nor moves the item back.
                    if (!DressUp.Instance.isDressHandActive)
                    {
                        DressUp.Instance.dressHand.SetActive(true);
                        GetComponent<RectTransform>().position = startPosition;

                    }

                  
                }

                else if (transform.name == "Hair")
                {
                    // Same rule with isHairHandActive, which OnTriggerEnter2D sets when the hair
                    // item lands.
                    if(!DressUp.Instance.isHairHandActive)
                    {
                        DressUp.Instance.hairHand.SetActive(true);
                        GetComponent<RectTransform>().position = startPosition;
                    }
                  
                }
                else if (transform.name == "LipStick")
                {
                    // The lipstick item is gated by isBandHandActive, the flag its drop branch in
                    // OnTriggerEnter2D sets.
                    if(!DressUp.Instance.isBandHandActive)
                    {
                        DressUp.Instance.lipstickHand.SetActive(true);
                        GetComponent<RectTransform>().position = startPosition;
                    }
                    
                }

                else if (transform.name == "shoes")
                {
                    if(!DressUp.Instance.isShoeHandActive)
                    {
                        DressUp.Instance.shoeHand.SetActive(true);
                        GetComponent<RectTransform>().position = startPosition;
                    }
                   
                }

                else if (transform.name == "eyeLiner")
                {
                    // eyeLiner has no flag, so every release shows its hint and snaps it back.
                    DressUp.Instance.eyeLinerHand.SetActive(true);
                    GetComponent<RectTransform>().position = startPosition;
                }
            }
            else if (GameManager.Instance.currentState == GameManager.GameState.Cleaning)
            {
                // In the Cleaning scene every named tool goes back to its start and shows its hint
                // again after each release, whether or not the drop counted.
                if (transform.name == "bottle Left")
                {
                    Cleaning.Instance.eyeDropHand.SetActive(true);
                    GetComponent<RectTransform>().position = startPosition;
                }

                else if (transform.name == "bottle Right")
                {
                    Cleaning.Instance.bottleDragInEye.SetActive(true);
                    GetComponent<RectTransform>().position = startPosition;
                }

                else if (transform.name == "Brush")
                {
                    // Alpha 1 out of 255 leaves the released brush almost invisible; OnBeginDrag
                    // restores full opacity.
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    Cleaning.Instance.hairHand.SetActive(true);
                    GetComponent<RectTransform>().position = startPosition;

                }

                else if (transform.name == "Bandage")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    Cleaning.Instance.bandageHand.SetActive(true);
                  
                    GetComponent<RectTransform>().position = startPosition;

                }

                else if (transform.name == "Sponge")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    Cleaning.Instance.spongeHand.SetActive(true);
                    GetComponent<RectTransform>().position = startPosition;
                }

                else if (transform.name == "injection")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    Cleaning.Instance.injectionHand.SetActive(true);
                    GetComponent<RectTransform>().position = startPosition;
                }

            }
            else if (GameManager.Instance.currentState == GameManager.GameState.CarRepair)
            {

                // CarRepair tools mirror the Cleaning ones: nearly transparent again, back at the
                // start, hint shown.
                if (transform.name == "Brush")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    CarRepair.Instance.brushHand.SetActive(true);
                    GetComponent<RectTransform>().position = startPosition;
                }

                else if (transform.name == "screw")
                {
                    CarRepair.Instance.tyreHand.SetActive(true);
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    GetComponent<RectTransform>().position = startPosition;
                }

                else if (transform.name == "blub")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    GetComponent<RectTransform>().position = startPosition;
                    CarRepair.Instance.bulbHand.SetActive(true);

                }


                else if (transform.name == "wire")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    GetComponent<RectTransform>().position = startPosition;
                    CarRepair.Instance.wireHand.SetActive(true);
                }


                else if (transform.name == "ScratchRemove")
                {
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 1);
                    GetComponent<RectTransform>().position = startPosition;
                    // Shows every scratch hint again; each is hidden in OnBeginDrag and only the
                    // touched scratch object itself is removed on a drop.
                    for (int i = 0; i < CarRepair.Instance.scratchHand.Length; i++)
                    {
                        CarRepair.Instance.scratchHand[i].SetActive(true);
                    }
                    
                }

                else if (transform.name == "screw drive")
                {
                }




            }
            else if (GameManager.Instance.currentState == GameManager.GameState.BackPack)
            {
                // In the BackPack scene any item, whatever its name, returns to its start position
                // on release.
                GetComponent<RectTransform>().position = startPosition;
            }
        }

    }
    #endregion



    #region Collision Detection OnTrigger
    /// <summary>
    /// The order of checks matters. SimpleNotReturn is handled first and does not return, so the
    /// name tests below still run for it, which means itemDropBase must be assigned on such
    /// objects; DragRubExit returns early because its work happens in OnTriggerStay2D and
    /// OnTriggerExit2D.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (actionOnItem == ActionOnItem.SimpleNotReturn)
        {
            // Disabling this component stops the event system from sending it further pointer and
            // drag callbacks, so the item stays where it touched.
            gameObject.GetComponent<DragAndDropObject>().enabled = false;
            RoomSearch.Instance.tapOnIpadText.SetActive(true);
            // Shows the first child of the first child, so the object needs at least that depth of
            // hierarchy.
            this.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        }
        if (actionOnItem == ActionOnItem.DragRubExit)
        {
            return;
        }

        // Matches by GameObject name, not by reference, so any collider whose object shares
        // itemDropBase's name counts. The latch is never cleared on this path, so itemToSpawn is
        // created at most once per component.
        if (other.gameObject.name == itemDropBase.name && (actionOnItem == ActionOnItem.DragDrop) && !isItemInstantiated)
        {
            isItemInstantiated = true;
            GameObject spawnedItem = Instantiate(itemToSpawn, itemDropBase.transform.position, Quaternion.identity);
            // Sets the spawned copy to unit scale.
            spawnedItem.transform.localScale = Vector3.one;
            
        }
        // Sets the latch before branching. The branches that hide this object leave it set, and
        // the others clear it so later drops can count.
        if (other.gameObject.name == itemDropBase.name && actionOnItem == ActionOnItem.SimpleDragDrop && !isItemInstantiated)
        {
            isItemInstantiated = true;

            if(GameManager.Instance.currentState == GameManager.GameState.Cleaning)
            {
                if (transform.name == "bottle Left")
                {
                    // Hides the bottle and opens the eye dropper popup, playing the TransitionMove
                    // on its first child forward.
                    gameObject.SetActive(false);
                    gameObject.SetActive(false);
                    isItemInstantiated = false;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    Cleaning.Instance.eyeDroperBG.SetActive(true);
                    Cleaning.Instance.eyeDroperBG.transform.GetChild(0).gameObject.GetComponent<TransitionMove>().playForward();
                }

                else if (transform.name == "bottle Right")
                {
                    // RemoveEyeDropBottle2 runs two seconds later to finish the step, and
                    // EyeDroperSound starts after 0.1 s and repeats every 0.2 s until
                    // RemoveEyeDropBottle2 cancels it.
                    Invoke("RemoveEyeDropBottle2", 2.0f);
                    gameObject.SetActive(false);
                    // Kept so RemoveEyeDropBottle2 can hide the same target; its first child is
                    // shown meanwhile.
                    eyeDropTarget = other.gameObject;
                    other.transform.GetChild(0).gameObject.SetActive(true);
                    Cleaning.Instance.bottleDragInEye.SetActive(false);
                    InvokeRepeating("EyeDroperSound", 0.1f, 0.2f);
                }
                else if (transform.name == "Bandage")
                {
                    // Hides the bandage and opens bandageGrid, playing the transition on its first
                    // child.
                    gameObject.SetActive(false);
                    isItemInstantiated = false;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    Cleaning.Instance.bandageGrid.SetActive(true);

                    Cleaning.Instance.bandageGrid.transform.GetChild(0).gameObject.GetComponent<TransitionMove>().playForward();
                }
                else if (transform.name == "injection")
                {
                    // Hides the injection and opens injectionPopup the same way.
                    gameObject.SetActive(false);
                    isItemInstantiated = false;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    Cleaning.Instance.injectionPopup.SetActive(true);
                    Cleaning.Instance.injectionPopup.transform.GetChild(0).gameObject.GetComponent<TransitionMove>().playForward();
                }

                else if (transform.name == "InjectionFill" && other.transform.name == "bottle")
                {
                    // Moving itemDropBase to handCollider lets the name test above match the hand
                    // for the next step, handled by the "hand coliider" branch, which needs that
                    // exact name. The latch is cleared so that second drop is accepted; dragging
                    // stays off until something enables this component again.
                    gameObject.GetComponent<DragAndDropObject>().enabled = false;
                    isItemInstantiated = false;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    InjectionController.Instance.injcetionClickable = true;
                    itemDropBase = InjectionController.Instance.handCollider;
                    Cleaning.Instance.injectionClickedHand.SetActive(true);
                }

                else if (transform.name == "InjectionFill" && other.transform.name == "hand coliider")
                {
                    // Second injection step: marks the injection as done on InjectionController
                    // and shows the clicked-hand hint.
                    gameObject.GetComponent<DragAndDropObject>().enabled = false;
                    isItemInstantiated = false;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    InjectionController.Instance.isInjectionInject = true;
                    Cleaning.Instance.injectionClickedHand.SetActive(true);
                }
                
            }

            else if(GameManager.Instance.currentState == GameManager.GameState.Dressup)
            {
                // Every Dressup drop hides the item and moves it back to the start before
                // branching, including names with no branch below.
                gameObject.SetActive(false);
                GetComponent<RectTransform>().position = startPosition;
                if (transform.name == "Complete Dress")
                {
                    isItemInstantiated = false;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    // sideBars indices by item: Hair 0, LipStick 1, eyeLiner 2, Complete Dress 3,
                    // shoes 4, so the array needs at least five entries; sideMenuMain is played in
                    // reverse each time.
                    DressUp.Instance.sideBars[3].GetComponent<TransitionMove>().playForward();
                    DressUp.Instance.sideMenuMain.GetComponent<TransitionMove>().playReverse();

                    // Set once, so OnEndDrag stops showing the hint and snapping this item home.
                    if (!DressUp.Instance.isDressHandActive)
                    {
                        DressUp.Instance.isDressHandActive = true;
                        DressUp.Instance.dressHand.SetActive(false);
                    }

                 
                }

                else if(transform.name == "Hair")
                {
                    isItemInstantiated = false;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    DressUp.Instance.sideBars[0].GetComponent<TransitionMove>().playForward();
                    DressUp.Instance.sideMenuMain.GetComponent<TransitionMove>().playReverse();
                    if (!DressUp.Instance.isHairHandActive)
                    {
                        DressUp.Instance.isHairHandActive = true;
                        DressUp.Instance.hairHand.SetActive(false);
                    }
                }
                else if(transform.name == "LipStick")
                {
                    isItemInstantiated = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    DressUp.Instance.sideBars[1].GetComponent<TransitionMove>().playForward();
                    DressUp.Instance.sideMenuMain.GetComponent<TransitionMove>().playReverse();
                    // Scales the main character and plays the third TransitionMove on it, so that
                    // object needs at least three TransitionMove components or the index throws.
                    DressUp.Instance.girlMainCharacter.GetComponent<TransitionScale>().playForward();
                    DressUp.Instance.girlMainCharacter.GetComponents<TransitionMove>()[2].playForward();

                    // The lipstick drop sets isBandHandActive, the flag OnEndDrag checks for this
                    // item.
                    if (!DressUp.Instance.isBandHandActive)
                    {
                        DressUp.Instance.isBandHandActive = true;
                        DressUp.Instance.lipstickHand.SetActive(false);
                    }
                }

                else if (transform.name == "shoes")
                {
                    isItemInstantiated = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    DressUp.Instance.sideBars[4].GetComponent<TransitionMove>().playForward();
                    DressUp.Instance.sideMenuMain.GetComponent<TransitionMove>().playReverse();

                    if (!DressUp.Instance.isShoeHandActive)
                    {
                        DressUp.Instance.isShoeHandActive = true;
                        DressUp.Instance.shoeHand.SetActive(false);
                    }
                }

                else if (transform.name == "eyeLiner")
                {
                    isItemInstantiated = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    DressUp.Instance.sideBars[2].GetComponent<TransitionMove>().playForward();
                    DressUp.Instance.sideMenuMain.GetComponent<TransitionMove>().playReverse();
                    // eyeLiner has no completion flag; its hint is just hidden.
                    DressUp.Instance.eyeLinerHand.SetActive(false);
                }
            }

            else if (GameManager.Instance.currentState == GameManager.GameState.CarRepair)
            {
                // The screw, bulb and wire tools hide themselves and open their repair popups, so
                // their latch is never cleared.
                if (transform.name == "screw")
                {
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    gameObject.SetActive(false);
                    CarRepair.Instance.tyreHand.SetActive(false);
                    CarRepair.Instance.tyreRepairPopUp.SetActive(true);
                }

                else if (transform.name == "blub")
                {
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    gameObject.SetActive(false);
                    CarRepair.Instance.blubPopUp.SetActive(true);
                    CarRepair.Instance.bulbHand.SetActive(false);
                }

                else if (transform.name == "wire")
                {
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    gameObject.SetActive(false);
                    CarRepair.Instance.wirePopUp.SetActive(true);
                    CarRepair.Instance.wireHand.SetActive(false);
                }


                else if (transform.name == "ScratchRemove")
                {
                    // Each scratch the tool touches is hidden and counted, and the latch is
                    // cleared so the next scratch counts too. A hidden scratch no longer triggers,
                    // so one scratch cannot count twice.
                    gameObject.GetComponent<Image>().color = new Color32(255, 255, 255,1);
                    isItemInstantiated = false;
                    other.gameObject.SetActive(false);

                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    CarRepair.Instance.scratchCounter++;
                    // Exact comparison: with the counter starting at 0, the fourth scratch
                    // completes the task and hides the tool; a count that skips past 4 never
                    // completes.
                    if(CarRepair.Instance.scratchCounter == 4)
                    {
                        CarRepair.Instance.ScratchComplete();
                        gameObject.SetActive(false);
                    }

                }

                else if (transform.name == "screw drive")
                {
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.screw);
                    isItemInstantiated = false;
                    // The counter rises before it is used as an index. Starting from 0, the first
                    // nut shows nutOnGround[1] and the fourth shows nutOnGround[4], so the array
                    // needs at least five entries and index 0 is never shown here.
                    CarRepair.Instance.nutOnGroundNumber++;
                    CarRepair.Instance.nutOnGround[CarRepair.Instance.nutOnGroundNumber].SetActive(true);
                    other.gameObject.SetActive(false);
                    // At the fourth nut the screwdriver transition reverses, the tyre becomes
                    // clickable and dragging is switched off.
                    if(CarRepair.Instance.nutOnGroundNumber == 4)
                    {
                        CarRepair.Instance.screwDriver.GetComponent<TransitionMove>().playReverse();
                        CarRepair.Instance.pussTyre.GetComponent<TransitionScale>().playForward();
                        CarRepair.Instance.isPussTyreClickable = true;
                        CarRepair.Instance.screwHand.SetActive(false);
                        gameObject.GetComponent<DragAndDropObject>().enabled = false;
                    }
                }

                else if (transform.name == "yellow left")
                {
                    gameObject.SetActive(false);
                    CarRepair.Instance.yellowLeft.SetActive(true);
                    CarRepair.Instance.yellowLeft.GetComponent<Image>().raycastTarget = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    CarRepair.Instance.wireCounter += 1;
                    if (CarRepair.Instance.wireCounter == 6)
                    {
                        CarRepair.Instance.WireComplete();
                    }
                }

                else if (transform.name == "yellow right")
                {
                    gameObject.SetActive(false);
                    CarRepair.Instance.yellowRight.SetActive(true);
                    CarRepair.Instance.yellowRight.GetComponent<Image>().raycastTarget = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    CarRepair.Instance.wireCounter += 1;
                    if (CarRepair.Instance.wireCounter == 6)
                    {
                        CarRepair.Instance.WireComplete();
                    }
                }

                else if (transform.name == "red left")
                {
                    gameObject.SetActive(false);
                    CarRepair.Instance.redLeft.SetActive(true);
                    CarRepair.Instance.redLeft.GetComponent<Image>().raycastTarget = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    CarRepair.Instance.wireCounter += 1;
                    if (CarRepair.Instance.wireCounter == 6)
                    {
                        CarRepair.Instance.WireComplete();
                    }
                }

                else if (transform.name == "red right")
                {
                    gameObject.SetActive(false);
                    CarRepair.Instance.redRight.SetActive(true);
                    CarRepair.Instance.redRight.GetComponent<Image>().raycastTarget = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    CarRepair.Instance.wireCounter += 1;
                    if (CarRepair.Instance.wireCounter == 6)
                    {
                        CarRepair.Instance.WireComplete();
                    }
                }

                else if (transform.name == "Green left")
                {
                    gameObject.SetActive(false);
                    CarRepair.Instance.greenLeft.SetActive(true);
                    CarRepair.Instance.greenLeft.GetComponent<Image>().raycastTarget = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    CarRepair.Instance.wireCounter += 1;
                    if (CarRepair.Instance.wireCounter == 6)
                    {
                        CarRepair.Instance.WireComplete();
                    }
                }

                else if (transform.name == "green right")
                {
                    gameObject.SetActive(false);
                    CarRepair.Instance.greenRight.SetActive(true);
                    CarRepair.Instance.greenRight.GetComponent<Image>().raycastTarget = false;
                    GameManager.Instance.TaskCompleteParticle();
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    CarRepair.Instance.wireCounter += 1;
                    if (CarRepair.Instance.wireCounter == 6)
                    {
                        CarRepair.Instance.WireComplete();
                    }
                }

            }
            else if (GameManager.Instance.currentState == GameManager.GameState.BackPack)
            {
                // In the BackPack scene any item that reaches itemDropBase counts: it rotates,
                // hides itself, and WaitForDeactive is scheduled 0.2 s later.
                // itemActiveOnCollision needs a TransitionRotate and DressUp.Instance must exist
                // even here, because its clue is hidden.
                gameObject.GetComponent<TransitionRotate>().playForward();
                gameObject.SetActive(false);
                GameManager.Instance.TaskCompleteParticle();
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                itemActiveOnCollision.GetComponent<TransitionRotate>().playForward();
                DressUp.Instance.clue.SetActive(false);
                Invoke("WaitForDeactive", .2f);

            }

         
        }


       
    }//Trigger

    /// <summary>
    /// Shows the item's placed version and counts it. At the thirteenth item the bag scene
    /// completes; the counter is reset between BagSceneComplete and OnBagComplete so a replay
    /// starts from zero.
    /// </summary>
    void WaitForDeactive()
    {
        GameManager.Instance.bagItemCounter++;
        itemActiveOnCollision.SetActive(true);

        if(GameManager.Instance.bagItemCounter == 13)
        {
            FirstLevelScript.Instance.BagSceneComplete();
            GameManager.Instance.bagItemCounter = 0;
            FirstLevelScript.Instance.OnBagComplete();
        }
    }
    #endregion
    #region
    /// <summary>
    /// Scales the first four children of sideMenuMain to zero, hiding them from view while leaving
    /// them active; sideMenuMain needs at least four children.
    /// </summary>
    void DeactciveItem()
    {
        for (int i = 0; i < 4; i++)
        {
            DressUp.Instance.sideMenuMain.transform.GetChild(i).localScale = new Vector2(0, 0);
        }
    }

    /// <summary>
    /// Reactivates this object, undoing a SetActive(false) from the drop handlers.
    /// </summary>
    void DressBarActiveAgain()
    {
        gameObject.SetActive(true);
    }
    #endregion


    #region OnTriggerStay Functionality

    /// <summary>
    /// Runs on every physics step of an overlap, but the isRubbing guard lets only the first step
    /// of each rub act. So the alpha changes below happen once per rub start, not continuously.
    /// itemToRub must be assigned, since its name is read before the other conditions are checked.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {

        if (other.name == itemToRub.name && actionOnItem == ActionOnItem.DragRubExit && !isRubbing && userRub)
        {
            isRubbing = true;
            // With zero delay the first StartFillingBar tick runs at once, and it only shows the
            // bar.
            InvokeRepeating("StartFillingBar", 0f, timeToCompleteRubbing);

            if (GameManager.Instance.currentState == GameManager.GameState.Cleaning)
            {
                if (transform.name == "Brush")
                {
                    // Each rub start fades the messy hair by 0.03 alpha and raises the tidy hair
                    // by 0.03; three separate rubs move each by 0.09. StartFillingBar forces the
                    // tidy hair to full alpha at completion.
                    Color tempColor = Cleaning.Instance.messiHair.GetComponent<Image>().color;
                    tempColor.a = tempColor.a - 0.03f;
                    Cleaning.Instance.messiHair.GetComponent<Image>().color = tempColor;
                    Color tempColor2 = Cleaning.Instance.goodHair.GetComponent<Image>().color;
                    tempColor2.a = tempColor2.a + 0.03f;
                    Cleaning.Instance.goodHair.GetComponent<Image>().color = tempColor2;

                    // Plays the rub sound only when the one-shot source is idle, so repeated rub
                    // starts do not stack it.
                    if (!SoundManager.Instance.oneshot.isPlaying)
                    {
                        SoundManager.Instance.Play_OneShot(SoundManager.Instance.hairRub);
                    }
                }
                // Same single-step fade for the sponge's dirt layer, 0.03 alpha per rub start.
                if (transform.name == "Sponge")
                {
                    Color tempColor = Cleaning.Instance.thirdDirtRemoveWithSponge.GetComponent<Image>().color;
                    tempColor.a -= 0.03f;
                    Cleaning.Instance.thirdDirtRemoveWithSponge.GetComponent<Image>().color = tempColor;
                    if (!SoundManager.Instance.oneshot.isPlaying)
                    {
                        SoundManager.Instance.Play_OneShot(SoundManager.Instance.faceRub);
                    }
                }
            }

            else if(GameManager.Instance.currentState == GameManager.GameState.CarRepair)
            {
                if(transform.name == "Brush")
                {
                    // In CarRepair the brush fades dirtOnCar by 0.03 alpha per rub start.
                    Color tempColor = CarRepair.Instance.dirtOnCar.GetComponent<Image>().color;
                    tempColor.a -= 0.03f;
                    CarRepair.Instance.dirtOnCar.GetComponent<Image>().color = tempColor;
                    if (!SoundManager.Instance.oneshot.isPlaying)
                    {
                        SoundManager.Instance.Play_OneShot(SoundManager.Instance.faceRub);
                    }
                }
            }
        }
       
      
    }

    /// <summary>
    /// Called every 0.2 s by InvokeRepeating; the isPlaying check keeps the drop sound from
    /// overlapping itself.
    /// </summary>
    void EyeDroperSound()
    {
        if (!SoundManager.Instance.oneshot.isPlaying)
        {
            SoundManager.Instance.Play_OneShot(SoundManager.Instance.eyeDroper);
        }

    }

    /// <summary>
    /// Cancels the fill but does not reset it, so the next rub on the same target continues from
    /// the current fillAmount. Clearing isRubbing lets OnTriggerStay2D start a new repeat.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == itemToRub.name && actionOnItem == ActionOnItem.DragRubExit)
        {
            isRubbing = false;
            CancelInvoke("StartFillingBar");

        }
    }



    /// <summary>
    /// The first tick only activates the bar and returns; each later tick adds 0.05 to the first
    /// child's Image fill. Image clamps fillAmount to 1, so once it is full but the drag has ended
    /// the repeat keeps ticking without effect until a new drag sets userRub or OnTriggerExit2D
    /// cancels it.
    /// </summary>
    void StartFillingBar()
    {
        if (!barFiller.activeInHierarchy)
        {
            barFiller.SetActive(true);
            return;
        }

        barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.05f;
        if (barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount >= 1 && userRub)
        {
            CancelInvoke("StartFillingBar");
            // The bar is emptied and hidden 0.2 s later by ResetBarFiller, after the tool has
            // snapped back.
            Invoke("ResetBarFiller", 0.2f);

            GetComponent<RectTransform>().position = startPosition;

            if (GameManager.Instance.currentState == GameManager.GameState.Cleaning)
            {
                if(transform.name == "Brush")
                {
                    // Finishing the brush unlocks the next tool by enabling the cotton's
                    // DragAndDropObject. The sponge unlocks the bandage, the CarRepair brush
                    // unlocks the screw, and RemoveEyePopUp unlocks the injection, so tasks run in
                    // that order.
                    Cleaning.Instance.levelCompleteButton.SetActive(true);
                    Cleaning.Instance.hairHand.SetActive(false);
                    Cleaning.Instance.messiHair.SetActive(false);
                    Cleaning.Instance.goodHair.SetActive(true);
                    Cleaning.Instance.cottonDragable.GetComponent<DragAndDropObject>().enabled = true;
                    Cleaning.Instance.tasklistButton.GetComponent<TransitionRotate>().playForward();
                    gameObject.GetComponent<TransitionMove>().playForward();
                    gameObject.GetComponent<DragAndDropObject>().enabled = false;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    Cleaning.Instance.isCombComplete = true;
                    Color tempColor2 = Cleaning.Instance.goodHair.GetComponent<Image>().color;
                    // The per-rub increments need not reach full alpha, so the tidy hair is forced
                    // to 1 here.
                    tempColor2.a = 1f;

                    Cleaning.Instance.goodHair.GetComponent<Image>().color = tempColor2;
                }

                if (transform.name == "Sponge")
                {
                    Cleaning.Instance.thirdDirtRemoveWithSponge.SetActive(false);
                    gameObject.GetComponent<TransitionMove>().playForward();
                    gameObject.GetComponent<DragAndDropObject>().enabled = false;
                    Cleaning.Instance.bandageDragable.GetComponent<DragAndDropObject>().enabled = true;
                    SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                    GameManager.Instance.TaskCompleteParticle();
                    Cleaning.Instance.isSpongeComplete = true;
                    Cleaning.Instance.tasklistButton.GetComponent<TransitionRotate>().playForward();
                    Cleaning.Instance.spongeHand.SetActive(false);
                    Cleaning.Instance.bandageHand.SetActive(true);

                }
                // Ends the Cleaning case for every name, including names with neither branch.
                return;
            }

            else if(GameManager.Instance.currentState == GameManager.GameState.CarRepair && transform.name == "Brush")
            {
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
                GameManager.Instance.TaskCompleteParticle();
                CarRepair.Instance.dragableScrew.GetComponent<DragAndDropObject>().enabled = true;
                CarRepair.Instance.tyreHand.SetActive(true);
                CarRepair.Instance.brushHand.SetActive(false);
                gameObject.SetActive(false);

                gameObject.GetComponent<DragAndDropObject>().enabled = false;
                CarRepair.Instance.dirtOnCar.gameObject.SetActive(false);
               
            }

            
        }
    }

    //Deacitvate the filler

    void ResetBarFiller()
    {
        // Emptied before hiding, so the next rub's first StartFillingBar tick shows an empty bar.
        barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        barFiller.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Undoes the left-eye drop: hides itemActiveOnCollision and the red eye, shows the draggable
    /// bottle again, reverses the cap rotation and stops the repeating drop sound.
    /// </summary>
    void RemoveEyeDropBottle()
    {
        itemActiveOnCollision.SetActive(false);

        Cleaning.Instance.dragableEyeDropBottle.SetActive(true);
        Cleaning.Instance.redEyeLeft.SetActive(false);

        Cleaning.Instance.eyeDropBottleCap.GetComponent<TransitionRotate>().playReverse();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
        GameManager.Instance.TaskCompleteParticle();
        CancelInvoke("EyeDroperSound");
    }

    /// <summary>
    /// Runs two seconds after the "bottle Right" drop. It marks eye drops complete, snaps back,
    /// locks the draggable bottle and reverses the popup, and hides the eyeDropTarget stored at the
    /// drop, which must have happened first or that reference is null. RemoveEyePopUp follows one
    /// second later and the drop-sound repeat is cancelled.
    /// </summary>
    void RemoveEyeDropBottle2()
    {
        Cleaning.Instance.isEyeDropsComplete = true;
        GetComponent<RectTransform>().position = startPosition;
        Cleaning.Instance.dragableEyeDropBottle.GetComponent<DragAndDropObject>().enabled = false;
        Cleaning.Instance.tasklistButton.GetComponent<TransitionRotate>().playForward();
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.sparkles);
        GameManager.Instance.TaskCompleteParticle();
        Cleaning.Instance.eyeDroperBG.transform.GetChild(0).GetComponent<TransitionMove>().playReverse();
        Cleaning.Instance.simpleEyeDropBottle.SetActive(true);
        eyeDropTarget.SetActive(false);
        Invoke("RemoveEyePopUp", 1f);
        CancelInvoke("EyeDroperSound");
        Invoke("PlayOhSound", 0.7f);

    }

    /// <summary>
    /// Hides the popup only after its reverse transition has had a second to play, then shows the
    /// injection hint and enables the injection draggable as the next step.
    /// </summary>
    void RemoveEyePopUp()
    {
        Cleaning.Instance.eyeDroperBG.SetActive(false);
        Cleaning.Instance.injectionHand.SetActive(true);
        Cleaning.Instance.injectionDragable.GetComponent<DragAndDropObject>().enabled = true;

    }

    void PlayOhSound()
    {
    }
}

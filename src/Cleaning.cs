using UnityEngine;

// The cleaning level: the objects, hint hands and progress flags that its tools reach.
public class Cleaning : BaseMenu {

	private static Cleaning instance;
	public static Cleaning Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<Cleaning> ();
			}
			return instance;
		}
	}

	public GameObject eyeDropHand;
	public GameObject hairHand;
	public GameObject spongeHand;
	public GameObject bandageHand;
	public GameObject injectionHand;
	public GameObject injectionClickedHand;

	public GameObject dragableEyeDropBottle;
	public GameObject simpleEyeDropBottle;
	public GameObject eyeDropBottleCap;
	public GameObject bottleDragInEye;
	public GameObject eyeDroperBG;
	public GameObject redEyeLeft;
	public GameObject messiHair;
	public GameObject goodHair;
	public GameObject thirdDirtRemoveWithSponge;
	public GameObject bandageGrid;
	public GameObject injectionPopup;

	public GameObject cottonDragable;
	public GameObject bandageDragable;
	public GameObject injectionDragable;
	public GameObject tasklistButton;
	public GameObject levelCompleteButton;

	public bool isEyeDropsComplete;
	public bool isCombComplete;
	public bool isSpongeComplete;
}

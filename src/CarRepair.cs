using UnityEngine;

// The car-repair level: the objects, hint hands, popups and counters that its tools reach.
public class CarRepair : BaseMenu {

	private static CarRepair instance;
	public static CarRepair Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<CarRepair> ();
			}
			return instance;
		}
	}

	public GameObject brushHand;
	public GameObject tyreHand;
	public GameObject screwHand;
	public GameObject bulbHand;
	public GameObject wireHand;
	public GameObject[] scratchHand;

	public GameObject dirtOnCar;
	public GameObject dragableScrew;
	public GameObject tyreRepairPopUp;
	public GameObject screwDriver;
	public GameObject pussTyre;
	public GameObject[] nutOnGround;
	public GameObject blubPopUp;
	public GameObject wirePopUp;
	public GameObject yellowLeft, yellowRight;
	public GameObject redLeft, redRight;
	public GameObject greenLeft, greenRight;

	public int nutOnGroundNumber;
	public bool isPussTyreClickable;
	public int wireCounter;
	public int scratchCounter;

	// All six wire ends are placed: the wire popup closes.
	public void WireComplete()
	{
		wirePopUp.SetActive (false);
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.sparkles);
	}

	// All four scratches are removed: their hint hands go.
	public void ScratchComplete()
	{
		for (int i = 0; i < scratchHand.Length; i++) {
			scratchHand [i].SetActive (false);
		}
	}
}

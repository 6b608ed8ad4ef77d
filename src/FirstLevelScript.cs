using UnityEngine;

// The dress-up level's bag-pack game.
public class FirstLevelScript : MonoBehaviour {

	private static FirstLevelScript instance;
	public static FirstLevelScript Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<FirstLevelScript> ();
			}
			return instance;
		}
	}

	// The bag items take their drops only while the state is BackPack.
	void OnEnable()
	{
		GameManager.Instance.currentState = GameManager.GameState.BackPack;
	}

	public void BagSceneComplete()
	{
		gameObject.SetActive (false);
		GameManager.Instance.currentState = GameManager.GameState.Dressup;
	}

	public void OnBagComplete()
	{
		DressUp.Instance.ShowGiftBoxAfterBagPack ();
	}
}

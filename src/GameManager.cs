using UnityEngine;

public class GameManager : MonoBehaviour {

	public enum GameState
	{
		MapScreen,
		StartPopUp,
		Store,
		Dressup,
		Cleaning,
		CarRepair,
		BackPack
	};

	private static GameManager instance;
	public static GameManager Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<GameManager> ();
			}
			return instance;
		}
	}

	public GameState currentState;
	public bool storeBtnClicked;
	public bool timerLevelStoreCall;
	public GameStats gameStats = new GameStats ();
	public int dressNumber;
	public int bagItemCounter;
	public ParticleSystem taskCompleteParticle;

	public void TaskCompleteParticle()
	{
		taskCompleteParticle.Play ();
	}
}

using UnityEngine;

public class BaseMenu : MonoBehaviour {
	// The game state this screen stands for; MenuManager shows it when that state is pushed.
	public GameManager.GameState state;
}

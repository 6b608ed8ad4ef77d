using System.Collections.Generic;
using UnityEngine;

public class MenuManager : MonoBehaviour {

	public BaseMenu[] menus;
	private Stack<BaseMenu> openMenus = new Stack<BaseMenu> ();

	private static MenuManager instance;
	public static MenuManager Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<MenuManager> ();
			}
			return instance;
		}
	}

	// Shows the state's menu on top of the ones already open, which stay as they are.
	public void PushMenu(GameManager.GameState state)
	{
		BaseMenu menu = System.Array.Find (menus, m => m.state == state);
		menu.gameObject.SetActive (true);
		openMenus.Push (menu);
		GameManager.Instance.currentState = state;
	}

	// Hides the top menu; the state goes back to the menu below it.
	public void PopMenu()
	{
		openMenus.Pop ().gameObject.SetActive (false);
		if (openMenus.Count > 0) {
			GameManager.Instance.currentState = openMenus.Peek ().state;
		}
	}
}

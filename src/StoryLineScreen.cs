/*
 * Plays a three-part intro story and then moves to the map screen. ShowStory1 through ShowStory3
 * chain through Invoke delays of 6.5, 10 and 12 seconds. Each part swaps the background, types its
 * storyText entry and plays a scene sound. storyCounter records the part on screen, and the skip
 * button uses it to cancel the pending timed step before scheduling the next.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryLineScreen : BaseMenu {

	public Sprite story1;
	public Sprite story2;
	public Sprite story3;
	public GameObject previousStoryGO;
	public Image bg;
	int storyCounter;
	/// <summary>
	/// Indexed 0 to 2, so it needs at least three entries.
	/// </summary>
	public string[] storyText;
	public UITextTypeWriter storyTextLabel;
	void Start () {
		ShowBG ();
	}

	void ShowBG()
	{
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.scene1);
		bg.gameObject.SetActive (true);
		ShowStory1 ();
	}

	public void SkipBtnCallBack()
	{
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.click);
		storyCounter++;
		// Example: with part 1 showing, the counter is 0 and a skip makes it 1. That cancels
		// ShowStory2, shows part 2 and schedules ShowStory3 for 10 seconds later.
		switch (storyCounter) {
		case 1:
			CancelInvoke ("ShowStory2");
			Invoke ("ShowStory3", 10f);
			bg.sprite = story2;
			storyTextLabel.StartTyping (storyText [1]);
			SoundManager.Instance.Play_OneShot (SoundManager.Instance.scene2);
			break;
		case 2:
			CancelInvoke ("ShowStory3");
			Invoke ("PushMapScreen",12f);
			bg.sprite = story3;
			storyTextLabel.StartTyping (storyText [2]);
			SoundManager.Instance.Play_OneShot (SoundManager.Instance.scene3);
			break;
		case 3:
			CancelInvoke ("PushMapScreen");
			// Stops the current scene sound before leaving early.
			SoundManager.Instance.oneshot.Stop ();
			MenuManager.Instance.PushMenu (GameManager.GameState.MapScreen);
			break;				
		default:
			break;
		}
	}

	void ShowStory1()
	{
		storyCounter = 0;
		storyTextLabel.StartTyping (storyText [0]);
		Invoke ("ShowStory2", 6.5f);
	}

	void ShowStory2()
	{
		storyCounter = 1;
		bg.sprite = story2;
		storyTextLabel.StartTyping (storyText [1]);
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.scene2);
		Invoke ("ShowStory3", 10f);
	}

	void ShowStory3()
	{
		storyCounter = 2;
		bg.sprite = story3;
		storyTextLabel.StartTyping (storyText [2]);
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.scene3);
		Invoke ("PushMapScreen",12f);
	}

	void PushMapScreen()
	{
		// With the counter at 3, a later skip reaches 4 and falls into the empty default case.
		storyCounter = 3;
		MenuManager.Instance.PushMenu (GameManager.GameState.MapScreen);
	}
}

using UnityEngine;
using UnityEngine.UI;

// Types a text into this object's Text one character at a time.
public class UITextTypeWriter : MonoBehaviour {

	public float letterDelay = 0.05f;
	private string fullText;
	private int letters;

	// A new call starts over with the new text.
	public void StartTyping(string text)
	{
		fullText = text;
		letters = 0;
		GetComponent<Text> ().text = "";
		CancelInvoke ("TypeLetter");
		InvokeRepeating ("TypeLetter", letterDelay, letterDelay);
	}

	void TypeLetter()
	{
		if (letters >= fullText.Length) {
			CancelInvoke ("TypeLetter");
			return;
		}
		letters++;
		GetComponent<Text> ().text = fullText.Substring (0, letters);
	}
}

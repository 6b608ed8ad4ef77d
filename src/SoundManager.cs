using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource BGM;
	public AudioSource oneshot;

	public AudioClip click;
	public AudioClip scene1;
	public AudioClip scene2;
	public AudioClip scene3;
	public AudioClip level1;
	public AudioClip uiItemApeear;
	public AudioClip getting_late;
	public AudioClip sparkles;
	public AudioClip giftOpen;
	public AudioClip wonderfull;
	public AudioClip hairRub;
	public AudioClip faceRub;
	public AudioClip eyeDroper;
	public AudioClip screw;

	private static SoundManager instance;
	public static SoundManager Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<SoundManager> ();
			}
			return instance;
		}
	}

	public void Play_OneShot(AudioClip clip)
	{
		oneshot.clip = clip;
		oneshot.Play ();
	}
}

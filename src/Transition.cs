using UnityEngine;
using UnityEngine.Events;

// Shared base of the transitions: playForward animates the value from its start to its end over
// duration seconds, playReverse from the end back to the start; at the end onFinished is raised,
// which the scene wires to the next step.
public abstract class Transition : MonoBehaviour {

	public float duration = 0.5f;
	public UnityEvent onFinished = new UnityEvent ();
	private float progress;
	private bool isPlaying;
	private bool isReverse;

	public void playForward()
	{
		Play (false);
	}

	public void playReverse()
	{
		Play (true);
	}

	void Play(bool reverse)
	{
		isReverse = reverse;
		progress = 0f;
		isPlaying = true;
		Apply (reverse ? 1f : 0f);
	}

	void Update () {
		if (!isPlaying) {
			return;
		}
		progress = duration > 0f ? progress + Time.deltaTime / duration : 1f;
		if (progress >= 1f) {
			progress = 1f;
			isPlaying = false;
		}
		Apply (isReverse ? 1f - progress : progress);
		if (!isPlaying) {
			onFinished.Invoke ();
		}
	}

	// Sets the animated value at t, from 0 (start) to 1 (end).
	protected abstract void Apply(float t);
}

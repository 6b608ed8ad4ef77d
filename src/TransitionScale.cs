using UnityEngine;

public class TransitionScale : Transition {
	public Vector3 from;
	public Vector3 to = Vector3.one;

	protected override void Apply(float t)
	{
		transform.localScale = Vector3.Lerp (from, to, t);
	}
}

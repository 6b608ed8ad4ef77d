using UnityEngine;

public class TransitionMove : Transition {
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float t)
	{
		transform.localPosition = Vector3.Lerp (from, to, t);
	}
}

using UnityEngine;

public class TransitionRotate : Transition {
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float t)
	{
		transform.localEulerAngles = Vector3.Lerp (from, to, t);
	}
}

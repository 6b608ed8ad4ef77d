using UnityEngine;
using UnityEngine.UI;

public class TransitionAlpha : Transition {
	public float from;
	public float to = 1f;

	protected override void Apply(float t)
	{
		Color color = GetComponent<Image> ().color;
		color.a = from + (to - from) * t;
		GetComponent<Image> ().color = color;
	}
}

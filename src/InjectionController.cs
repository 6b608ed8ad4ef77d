using UnityEngine;

public class InjectionController : MonoBehaviour {

	private static InjectionController instance;
	public static InjectionController Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<InjectionController> ();
			}
			return instance;
		}
	}

	public bool injcetionClickable;
	public bool isInjectionInject;
	public GameObject handCollider;
}

using UnityEngine;

public class RoomSearch : MonoBehaviour {

	private static RoomSearch instance;
	public static RoomSearch Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<RoomSearch> ();
			}
			return instance;
		}
	}

	public GameObject tapOnIpadText;
}

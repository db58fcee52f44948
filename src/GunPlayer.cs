/*
 * Keeps static flags for whether an enemy, or any non-player collider, is inside this gun's
 * trigger. Other scripts read them through the class, and Emty clears __stayemty when it is
 * destroyed.
 */
using UnityEngine;

public class GunPlayer : MonoBehaviour {
	public static GunPlayer Instance;
	public static bool __stayemty,_intheenter;
	void Start () {
		Instance = this;
		__stayemty = false;
		_intheenter = false;
	}

	void OnTriggerStay2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "emty") {

			__stayemty = true;

		}
		if (coll.gameObject.tag != "player") {
			_intheenter = true;
		}
	}

	void OnTriggerExit2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "emty") {

			__stayemty = false;

		}

		if (coll.gameObject.tag != "player") {
			_intheenter = false;

		}
	}
}

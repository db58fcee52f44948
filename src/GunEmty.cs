/*
 * A sensor on an enemy that makes the root enemy pick a new direction when it meets a blocking
 * tag. It asks again every 0.3 seconds while it keeps touching one.
 */
using UnityEngine;

public class GunEmty : MonoBehaviour {

	float delay;

	void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag == "iron" || coll.gameObject.tag == "die" || coll.gameObject.tag == "wall" || coll.gameObject.tag == "water" || coll.gameObject.tag == "player"||coll.gameObject.tag == "emty") {
			// Emty is looked up on the transform root, so this collider must sit somewhere under
			// an enemy.
			gameObject.transform.root.gameObject.GetComponent<Emty> ().GetRundum ();
		}
	}

	void OnTriggerStay (Collider coll)
	{
		if (coll.gameObject.tag == "iron" || coll.gameObject.tag == "die" || coll.gameObject.tag == "wall" || coll.gameObject.tag == "water" || coll.gameObject.tag == "player" || coll.gameObject.tag == "emty") {
			delay += Time.deltaTime;
			if (delay > 0.3f) {
				gameObject.transform.root.gameObject.GetComponent<Emty> ().GetRundum ();
				delay = 0;
			}
		}
	}
}

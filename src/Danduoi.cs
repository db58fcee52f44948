/*
 * A hazard that reacts when the player hits it while not invincible. With no stars left the player
 * dies; otherwise one star is spent. After any collision it shows child 0 and deactivates the
 * whole object two seconds later.
 */
using UnityEngine;

public class Danduoi : MonoBehaviour {

    public AudioSource bayra, no;

    /// <summary>
    /// Each enable resets the children and collider, so the object is back in its ready state after
    /// Off deactivated it.
    /// </summary>
    void OnEnable ()
	{
		print ("script was enabled");
		transform.GetChild (0).gameObject.SetActive (false);
		GetComponent<SphereCollider> ().enabled = true;
		transform.GetChild (1).gameObject.SetActive (true);
		bayra = Resources.Load("audi/bird_stone") as AudioSource;
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "player" && !Playermuving.Instance._neverdie) {
			if (Playermuving._star == 0) {
				if (Soundmanger._pnensound) {
					Camera.main.transform.GetChild (3).gameObject.GetComponent<AudioSource> ().Play ();
				}
				Playermuving.Instance.Die();
			} else {
				if (Soundmanger._pnensound) {
                    Camera.main.transform.FindChild("tic").gameObject.GetComponent<AudioSource>().Play();
				}
				Playermuving._star--;
				Playermuving.Instance.StartCoroutine(Playermuving.Instance.DelayStarGeAnimation());
			}
		} else {

		}
		// This runs on any collision, from the player or anything else.
		transform.GetChild (0).gameObject.SetActive (true);
		Invoke ("Off", 2f);
	}

	void Off ()
	{
		transform.GetChild (0).gameObject.SetActive (false);
		gameObject.SetActive (false);
	}
}

/*
 * Share has an empty body, so calling it has no effect.
 */
using UnityEngine;

public class FBshare : MonoBehaviour {

	void Start () {
		
	}

    public void Share()
    {
    }
}

/*
 * Hides the effect object when DestroiBom is called instead of destroying it.
 */
using UnityEngine;

public class DestroiEffcts : MonoBehaviour {

    public void DestroiBom()
    {
        gameObject.SetActive(false);
    }
}

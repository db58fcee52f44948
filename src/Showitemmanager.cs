/*
 * Runs the icon timers for picked-up items. Getitem starts Delay, which finds the icon under
 * getiyem by the item's name, sets its fill to 1 and drains it over time seconds. For time, upbost
 * and bv the loop also holds a shared flag (ManaGer._itemFreeze, ManaGer.Instance.bosst,
 * Playermuving.Instance._neverdie) and clears it at the end. A pick made while that flag is
 * already set goes through takenagain instead of starting a second loop. A time of zero only shows
 * the gun icon, and Deleteallitem hides every icon and resets the star count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections.Generic;

public class Showitemmanager : MonoBehaviour {
	/// <summary>
	/// Holds each item picked again while active; that item's running loop takes it out, restarts the
	/// timer from full and exits.
	/// </summary>
	HashSet<string> takenagain = new HashSet<string> ();
	/// <summary>
	/// Parent whose children are named after the item keys; child 0 of each holds the fill Image.
	/// </summary>
	public GameObject getiyem;
	public static Showitemmanager instance;
	void Start () {
		instance = this;
	}
	public void Getitem(string item, float time)
	{
		StartCoroutine (Delay (item, time));
	}
	IEnumerator Delay(string item, float time)
	{
		// 100 steps of 0.01 drain the fill from 1 to 0; with time 10, each step waits 0.1 s.
		int delayloop = 100;
		if (time != 0) {
			switch (item) {
			case "time":
				// ManaGer.DelayItem_itemFreeze can also set _itemFreeze; in that case this pick is
				// only recorded and no timer starts.
				if (!ManaGer._itemFreeze) {
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount = 1;
					for (int i = 0; i < delayloop; i++) {
						getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
						// The flag is set again on every step, so a clear by other code lasts at
						// most one step.
						ManaGer._itemFreeze = true;
						yield return new WaitForSeconds (time/delayloop);
						getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount -= 0.01f;
						// The flag is cleared before the new Delay starts so that the new Delay
						// passes the guard above; the restart happens within one step of the
						// repeat pick.
						if (takenagain.Remove (item)) {
							ManaGer._itemFreeze = false;
							StartCoroutine (Delay (item, time));
							yield break;
						}
					}
					ManaGer._itemFreeze = false;
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
				} else {
					takenagain.Add (item);
				}
				break;
			// add, star and bom have no guard, so a repeat pick runs a second loop on the same
			// icon, and each loop subtracts its own 0.01 per step.
			case "add":
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount = 1;
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
				for (int i = 0; i < delayloop; i++) {
					yield return new WaitForSeconds (time/delayloop);
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount -= 0.01f;
				}
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
				break;
			case "star":
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount = 1;
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
				// The star count is read from Playermuving._star once, when the timer starts.
				getiyem.transform.FindChild (item).GetChild (1).gameObject.GetComponent<Text> ().text = Playermuving._star.ToString ();
				for (int i = 0; i < delayloop; i++) {
					yield return new WaitForSeconds (time/delayloop);
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount -= 0.01f;
				}
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
				break;
			case "upbost":
				// bosst marks this item as active; the boss armour coroutine sets and clears it too.
				if (!ManaGer.Instance.bosst) {
					ManaGer.Instance.bosst = true;
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount = 1;
					for (int i = 0; i < delayloop; i++) {
						getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
						yield return new WaitForSeconds (time/delayloop);
						getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount -= 0.01f;
						if (takenagain.Remove (item)) {
							ManaGer.Instance.bosst = false;
							StartCoroutine (Delay (item, time));
							yield break;
						}
					}
					ManaGer.Instance.bosst = false;
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
				} else {
					takenagain.Add (item);
				}
				break;
			case "bv":
				// GetItemNevedie(true) is called with the flag on every step, and
				// GetItemNevedie(false) is called whenever the loop ends or restarts.
				if (!Playermuving.Instance._neverdie) {
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount = 1;
					for (int i = 0; i < delayloop; i++) {
						getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
						Playermuving.Instance._neverdie = true;   
						Playermuving.Instance.GetItemNevedie(true);
						yield return new WaitForSeconds (time/delayloop);
						getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount -= 0.01f;
						if (takenagain.Remove (item)) {
							Playermuving.Instance._neverdie = false;
							Playermuving.Instance.GetItemNevedie(false);
							StartCoroutine (Delay (item, time));
							yield break;
						}
					}
					Playermuving.Instance._neverdie = false;
					Playermuving.Instance.GetItemNevedie(false);
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
				} else {
					takenagain.Add (item);
				}
				break;
			case "bom":
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount = 1;
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
				for (int i = 0; i < delayloop; i++) {
					yield return new WaitForSeconds (time/delayloop);
					getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().fillAmount -= 0.01f;
				}
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
				break;
			}
		} else {
			// With zero time, only gun shows an icon, with no timer; other items do nothing.
			switch (item) {
			case "gun":
				getiyem.transform.FindChild (item).GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
				break;
			}
		} 
		yield return 0;

	}
	public void Deleteallitem()
	{
		// Every child of getiyem must have an Image on its first child; star also resets the Text
		// on its second child to 0.
		foreach (Transform t in getiyem.transform) {
			t.GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
			if (t.name == "star") {
				t.GetChild (1).gameObject.GetComponent<Text> ().text = "0";
			}
		}
	}
}

/*
 * Shows floating score popups from a pool: Start hides and keeps the children of the first child,
 * and ShowGame passes the score to UImanager, then places the next pooled popup at the given
 * transform with the score as its text, wrapping the index so popups are reused.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Canvatword : MonoBehaviour {
	public static Canvatword Instance;
	List<GameObject> showtext = new List<GameObject>();
	public float scoreitem;
	int value;

	void Start ()
	{
		scoreitem = 0;
		value = 0;
		Instance = this;
		foreach (Transform popup in transform.GetChild (0).gameObject.transform) {
			showtext.Add (popup.gameObject);
			popup.gameObject.SetActive (false);
		}
	}
	public void ShowGame(Transform position, float _score)
	{
		if (_score == 500)
		{
			scoreitem += _score;
		}
		UImanager.Instance.GettxtNowScore ((int)_score);
		UImanager.score += (int)_score;
		showtext [value].transform.position = position.position;
		showtext [value].GetComponent<Text> ().text = _score.ToString ();
		StartCoroutine (DelayForHiDe (showtext [value]));
		value++;
		if (value >= showtext.Count) {
			value = 0;
		}
	
	}
	IEnumerator DelayForHiDe(GameObject _object)
	{
		_object.SetActive (true);
		// 25 steps of 0.02 s each raise the popup 0.02 units, 0.5 units over about half a second.
		for (int i = 0; i < 25; i++) {
			yield return new WaitForSeconds (0.02f);
			_object.transform.Translate (0, 0.02f, 0);
		}
		_object.SetActive (false);
	}
}

/*
 * Runs a level. PlayAgain builds the map from a text resource, reloads the boss and resets the
 * spawn counters, and while _isplay is set Update spawns enemies through CreateEmty, at most four
 * alive and twenty per round. CreateEmty draws each enemy's type and star level from Loaddatalv's
 * four lists in order and reveals the enemy after a 0.8 s marker. Static flags and the bosst field
 * carry power-up state that timed coroutines here and in Showitemmanager set and clear. Ring
 * counters hand out pooled bullets and gun effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class ManaGer : MonoBehaviour
{

	public List<Transform> _creareemty = new List<Transform> ();
	int _position;

	/// <summary>
	/// Enemies made by CreateEmty; Update counts this list to cap spawns, and PlayAgain and
	/// Itemdestroiallitem destroy its entries and clear it.
	/// </summary>
	public List<GameObject> _emtyinsceen = new List<GameObject> ();
	public GameObject emty1, emty2, emty3, emty4;
	public GameObject emtyforcreate;
	public GameObject showads;
	public GameObject _createcheck;


	public List<GameObject> allitem = new List<GameObject> ();
	public static int _countemty;
	public static bool _itemFreeze;
	public static bool _isplay;
	public static bool _gunx2;
	float _chekwhow;
	GameObject _makeemty;
	public float _delayforcreateemty = 1.5f;
	public GameObject _bettent;
	/// <summary>
	/// 26 grid values from 0.12 in steps of 0.24, so index 25 is 6.12; GetvalueRandumItem fills it
	/// once from Start.
	/// </summary>
	List<float> _lisposition = new List<float> ();
	float _xposition;
	float _yposition;
	int getcount;
	public static ManaGer Instance;
	bool texmap = true;
	int getlastposition;
	public GameObject _mapinsceen;
	public GameObject _bosinsceen;
	float _xdetal;
	float _ydetal;
	public GameObject _tille, iron, tree, water, create;
	Vector2 make = new Vector2 (0, 0);
	List<GameObject> maplv = new List<GameObject> ();
	float valuecheck = 0.12f;
	public List<GameObject> listgameitem = new List<GameObject> ();
	Vector2 _vec2 = new Vector2 (0.12f, 0.12f);
	public List<GameObject> bulletplayer = new List<GameObject> ();
	public List<GameObject> bulletemty = new List<GameObject> ();
	/// <summary>
	/// Both start at -1 so the first bullet request returns index 0.
	/// </summary>
	int _getcountbulletplayer = -1;
	int _getcountbulleemty = -1;
	public List<GameObject> getlisteffctgun = new List<GameObject> ();
	public void Getobjectads()
	{
		showads.SetActive (true); 
	}
	public IEnumerator DelayItem_itemFreeze()
	{
		ManaGer._itemFreeze = true;
		yield return new WaitForSeconds (20);
		ManaGer._itemFreeze = false;
	}
	void Start ()
	{
		ManaGer._itemFreeze = false;
		Instance = this;
		ManaGer._gunx2 = false;
		for (int i = 0; i < _creareemty.Count; i++) {
			_creareemty [i].gameObject.SetActive (false);
		}
		_countemty = 20;
		ManaGer._isplay = false;
		GetvalueRandumItem ();
	}
	IEnumerator CreateEmty()
	{
	

		_position = UnityEngine.Random.Range (0, _creareemty.Count);


		// Redraws until the index differs from the last spawn, so two enemies in a row never share
		// a point; this needs at least two spawn points.
		while (_position == getlastposition) {
			_position = UnityEngine.Random.Range (0, _creareemty.Count);
		}
		getlastposition = _position;

		_creareemty [_position].gameObject.SetActive (true);
		// Lists are used up in order, all of countemty1 before countemty2 and so on, and each
		// entry is the enemy's star level; once all are used, the last prefab and level are
		// reused.
		if (valueemty1 < Loaddatalv.Instance.countemty1.Count) {
			emtyforcreate = emty1;
			lvitem = Loaddatalv.Instance.countemty1 [valueemty1];
			valueemty1++;
		} else if (valueemty2 < Loaddatalv.Instance.countemty2.Count) {
			emtyforcreate = emty2;
			lvitem = Loaddatalv.Instance.countemty2 [valueemty2];
			valueemty2++;
		} else if (valueemty3 < Loaddatalv.Instance.countemty3.Count) {
			emtyforcreate = emty3;
			lvitem = Loaddatalv.Instance.countemty3 [valueemty3];
			valueemty3++;
		} else if (valueemty4 < Loaddatalv.Instance.countemty4.Count) {
			emtyforcreate = emty4;
			lvitem = Loaddatalv.Instance.countemty4 [valueemty4];
			valueemty4++;
		} 
			
		_makeemty = Instantiate (emtyforcreate, _creareemty [_position].position, transform.rotation);
		_emtyinsceen.Add (_makeemty);
		_makeemty.SetActive (false);
		// The enemy stays inactive while its marker shows; the null check covers it being
		// destroyed in the meantime, as PlayAgain does.
		yield return new WaitForSeconds (0.8f);
		_creareemty [_position].gameObject.SetActive (false);
		if (_makeemty != null) {
			_makeemty.SetActive (true);
			_makeemty.GetComponent<Emty> ()._starenamy = lvitem;
			// head is 100 per star level, so level 2 gives 200; a level of 0 gives 0, and the
			// check below raises it to 100.
			_makeemty.GetComponent<Emty> ().head = lvitem * 100;
			_makeemty.GetComponent<Emty> ().SetValueSlider (lvitem * 100);
			_makeemty.GetComponent<Emty> ().levelenamy = lvitem + 1;
			if (_makeemty.GetComponent<Emty> ().head <= 0) {
				_makeemty.GetComponent<Emty> ().head = 100;
				_makeemty.GetComponent<Emty> ().SetValueSlider (100);
			}
			_makeemty.GetComponent<Animator> ().SetInteger ("star", lvitem);
		}
			

	}
	void GetValueSlide(GameObject oject)
	{
	}
	public int valueemty1, valueemty2, valueemty3, valueemty4, lvitem;
	void Update ()
	{
		if (ManaGer._isplay) {
			if (_emtyinsceen.Count < 4) {
				
				// The timer only runs while fewer than four enemies exist, and spawns stop once
				// _countemty reaches 0.
				_chekwhow += Time.deltaTime;
				if (_chekwhow >= _delayforcreateemty) {
					_chekwhow = 0;
					if (_countemty > 0) {
						_countemty -= 1;    
						UImanager.Instance.Disnable (_countemty);
						StartCoroutine (CreateEmty ());
					}
				}
			}
		}
	}

	void GetvalueRandumItem ()
	{
		for (int i = 0; i < 26; i++) {
			_lisposition.Add (valuecheck);
			valuecheck += 0.24f;
		}
	}

	public void GetRandumItem ()
	{

		// Random.Range with ints excludes the upper bound, so x uses indices 0 to 24 and y uses 0
		// to 25.
		getcount = UnityEngine.Random.Range (0, 25);
		_xposition = _lisposition [getcount];
		getcount = UnityEngine.Random.Range (0, 26);

		_yposition = _lisposition [getcount];
		// Only one item is kept: the previous one is destroyed before the next is placed, and each
		// placed item removes itself after 20 s.
		if (listgameitem.Count != 0) {
			Destroy (listgameitem [listgameitem.Count - 1]);
			listgameitem.Clear ();
		}
		int value = UnityEngine.Random.Range (0, allitem.Count);
			


		_bettent = allitem [value];
		listgameitem.Add (Instantiate (_bettent, new Vector3 (_xposition, 0, _yposition), transform.rotation));
		StartCoroutine (DelayDistroiitemone (listgameitem [listgameitem.Count - 1]));
	}
	IEnumerator DelayDistroiitemone(GameObject  _object)
	{
		yield return new WaitForSeconds (20);
		listgameitem.Remove (_object);
		Destroy (_object);
	}
	public void PlayAgain (int lv)
	{
		valueemty4 = valueemty3 = valueemty2 = valueemty1 = lvitem = 0;
		Destroy (_bosinsceen);
		for (int i = 0; i < maplv.Count; i++) {
			Destroy (maplv [i]);
		}
		maplv.Clear ();
		// Each character is one cell. 1, 2 and 3 place two blocks at heights 0 and 0.24, 4 places
		// one block at -0.24, and other characters leave a gap. A newline starts a row 0.24 lower,
		// beginning from z 6, so the third cell of the second row lands at x 0.48, z 5.76.
		char[] map = Resources.Load<TextAsset> ("matrixmap" + lv.ToString ()).ToString ().ToCharArray ();
		_xdetal = 0;
		_ydetal = 6;
		for (int i = 0; i < map.Length; i++) {
			string cell = map [i].ToString ();
			switch (cell) {
			case "1":
				create = _tille;
				break;
			case "2":
				create = iron;
				break;
			case "3":
				create = tree;
				break;
			case "4":
				create = water;
				break;
			}
			if (cell == "1" || cell == "2" || cell == "3") {
				maplv.Add (Instantiate (create, new Vector3 (_xdetal, 0, _ydetal), transform.rotation));
				maplv.Add (Instantiate (create, new Vector3 (_xdetal, 0.24f, _ydetal), transform.rotation));
			}
			if (cell == "4") {
				maplv.Add (Instantiate (create, new Vector3 (_xdetal, -0.24f, _ydetal), transform.rotation));
			}

			_xdetal += 0.24f;
			if (cell == "\n") {
				_xdetal = 0;
				_ydetal -= 0.24f;
			}
		}
		_xdetal = 0;
		_ydetal = 0;
		_bosinsceen =Instantiate (Resources.Load ("bos/Boss", typeof(GameObject))) as GameObject;
		_bosinsceen.transform.position = new Vector2 (0, 0);
		for (int i = 0; i < _emtyinsceen.Count; i++) {
			Destroy (_emtyinsceen [i]);
		}
		_emtyinsceen.Clear ();
		_countemty = 20;
		// A delay of 0 skips the wait loop, so the current item is destroyed at once.
		Playermuving.Instance.PlayAgain ();
		StartCoroutine (delaydestroiitem(0));
	}
	public IEnumerator delaydestroiitem(float delay)
	{
		
		for (int i = 0; i < delay; i++) {
			yield return new WaitForSeconds (1);
			if (listgameitem.Count == 0) {
				break;
			}
		}
		if (listgameitem.Count != 0) {
			Destroy (listgameitem [listgameitem.Count - 1]);
			listgameitem.Clear ();
		}
	}
	public void Itemdestroiallitem()
	{
		for (int i = 0; i < _emtyinsceen.Count; i++) {
			GameObject effect = Instantiate (makeeffct, _emtyinsceen [i].gameObject.transform.position, transform.rotation);
			effect.transform.localScale += new Vector3 (1, 1, 1);
			Destroy (_emtyinsceen [i]);
		}
		_emtyinsceen.Clear ();
	}
	public GameObject makeeffct;
	public bool bosst = false;
	/// <summary>
	/// Shows wall and blinks the boss's iron child in six 0.2 s steps. It then hides wall for up to
	/// 60 s, ending at the first second after _isplay clears, and blinks again. Finally it destroys
	/// and reloads the boss. It sets bosst at the start and clears it at the end.
	/// </summary>
	public IEnumerator  Delayshowboss()
	{
		_bosinsceen.transform.FindChild ("iron").gameObject.SetActive (true);
		_bosinsceen.transform.FindChild ("wall").gameObject.SetActive (true);	
		bosst = true;
		for (int i = 0; i < 6; i++) {
			yield return new WaitForSeconds (0.2f); 
			if (i % 2 == 0) {
				_bosinsceen.transform.FindChild ("wall").gameObject.SetActive (true);
				_bosinsceen.transform.FindChild ("iron").gameObject.SetActive (true);
			} else {
				_bosinsceen.transform.FindChild ("iron").gameObject.SetActive (false);			
			}
		}
		_bosinsceen.transform.FindChild ("wall").gameObject.SetActive (false);
		_bosinsceen.transform.FindChild ("iron").gameObject.SetActive (true);
		for (int i = 0; i < 60; i++) { 
			yield return new WaitForSeconds (1);
			if (!_isplay) {
				break;
			} 
		}
		for (int i = 0; i < 6; i++) {
			yield return new WaitForSeconds (0.2f);
			if (i % 2 == 0) {
				_bosinsceen.transform.FindChild ("wall").gameObject.SetActive (true);
				_bosinsceen.transform.FindChild ("iron").gameObject.SetActive (true);
			} else {
				_bosinsceen.transform.FindChild ("iron").gameObject.SetActive (false);
			}
		}
		bosst = false;
		_bosinsceen.transform.FindChild ("wall").gameObject.SetActive (false);
		_bosinsceen.transform.FindChild ("iron").gameObject.SetActive (false);
		Destroy (_bosinsceen);
		_bosinsceen =Instantiate (Resources.Load ("bos/Boss", typeof(GameObject))) as GameObject;
		_bosinsceen.transform.position = new Vector2 (0, 0);
	}
	/// <summary>
	/// _gunx2 stays set for up to 60 s and is cleared early at the first whole second after _isplay
	/// turns false.
	/// </summary>
	public IEnumerator GetGunx2()
	{
		ManaGer._gunx2 = true;
		for (int i = 0; i < 60; i++) { 
			yield return new WaitForSeconds (1);
			if (!_isplay) {
				break;
			} 
		}
		ManaGer._gunx2 = false;
	}
	/// <summary>
	/// Hands out pooled bullets in a ring, wrapping to 0 after the last; the list must not be
	/// empty.
	/// </summary>
	public GameObject GetBulletPlayer()
	{
		_getcountbulletplayer++;
		if (_getcountbulletplayer == bulletplayer.Count) {
			_getcountbulletplayer = 0;
		}
		return bulletplayer [_getcountbulletplayer];
	}
	public GameObject GetBulletEmty()
	{
		_getcountbulleemty++;
		if (_getcountbulleemty == bulletemty.Count) {
			_getcountbulleemty = 0;
		}
		return bulletemty [_getcountbulleemty];
	}
	public void BackPosition(GameObject _object)
	{
	}
	int checkguneffct;
	/// <summary>
	/// Same ring as the bullets, but the counter starts at 0, so the first call returns index 1, or
	/// 0 with a one-entry list.
	/// </summary>
	public GameObject ShowEffctgun()
	{
		checkguneffct++;
		if (checkguneffct == getlisteffctgun.Count) {
			checkguneffct = 0;
		}
		getlisteffctgun [checkguneffct].SetActive (true);
		return getlisteffctgun [checkguneffct];

	}
}

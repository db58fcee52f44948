/*
 * Fetches a list of other games and advertises one at random. Start probes urlcheck and hides the
 * ad panel on error; otherwise Check downloads urlmoregame and LoadJson parses the text into
 * Listgame entries. LoadJson then schedules ShowGameADS one second later, which sets the panel's
 * name label and keeps the chosen entry's link for ClicAds and its icon address for Getimage to
 * request.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Alledor.MiniJSONlordavio;

public class Loaddatajson : MonoBehaviour {
	private string _getdata;
	string jsondata;
	string urlimg;
	string urlicon;
	private List<Listgame> Listlinkgame = new List<Listgame>();
	public List<object> socorelist;
	int valuechek;
	public GameObject showads;
	public string urlcheck = "http://google.com";
	public string urlmoregame = "http://203.0.113.40/moregame.txt";

	void Start ()
	{
		StartCoroutine(checkInternetConnection());
	}

	public void ShowGameADS()
	{
		// The index runs from 0 to valuechek minus one, so it relies on LoadJson having added
		// valuechek entries.
		int pos = UnityEngine.Random.Range (0, valuechek);
		showads.transform.FindChild ("name").gameObject.GetComponent<Text> ().text = Listlinkgame [pos].Name;
		urlimg = Listlinkgame [pos].Link;
		urlicon = Listlinkgame [pos].Linkimg;
		StartCoroutine (Getimage ());
	}
	IEnumerator checkInternetConnection() 
	{
		WWW www = new WWW(urlcheck);
		yield return www;
		if (www.error != null) {
			showads.SetActive (false);
		} else {
			showads.SetActive (true);
			StartCoroutine(Check());
		}
	}
	public void ClicAds()
	{
		Application.OpenURL (urlimg);
	}
	IEnumerator Getimage()
	{
		WWW www = new WWW(urlicon);
		yield return www;
	}


	void LoadJson() {
		Listlinkgame.Clear ();
		// load the resource file
		TextAsset dataAsText = Resources.Load("jsondata") as TextAsset;
		_getdata = jsondata;
		// The text must hold moregame entries keyed "1" up to amount.number, each with name, link
		// and icon; with number 3, keys "1", "2" and "3" are read, and a missing key or a value of
		// the wrong type throws.
		Dictionary<string, object> dic = Json.Deserialize (_getdata) as Dictionary<string, object>;
		Dictionary<string, object >  listgame = (Dictionary<string,object>) dic["moregame"];
		Dictionary<string, object >  amount = (Dictionary<string,object>) dic["amount"];
		Dictionary<string, object> first = (Dictionary<string,object>) listgame ["1"];
		valuechek = int.Parse (amount ["number"].ToString ());
		for (int i = 1; i <= valuechek; i++) {
			Dictionary<string, object> game = (Dictionary<string,object>) listgame [i.ToString()];
			Listlinkgame.Add (new Listgame (game ["name"].ToString (), game ["link"].ToString (), game ["icon"].ToString ()));
		}
		Invoke ("ShowGameADS", 1f);

	}

	IEnumerator Check(){
		WWW w = new WWW (urlmoregame);
		yield return w;
		if (w.error != null) {
			Debug.Log ("Error .. " + w.error);
		} else {
			jsondata = w.text;
			Debug.Log ("Found ... ==>" + w.text + "<==");
			LoadJson ();
		}
	}
}

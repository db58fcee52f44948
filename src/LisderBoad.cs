/*
 * Toggles the Google Play Games connection. If connected, it disconnects and returns. Otherwise it
 * connects, loads the leaderboards, submits the saved high score after 1 second and opens the
 * leaderboard half a second later.
 */
using UnityEngine;

public class LisderBoad : MonoBehaviour {

	public static LisderBoad instance;

	public string ldboad;
	bool cn;
	GooglePlayConnection playerconect = new GooglePlayConnection();
	void Start () {
		instance = this;
	}

	public void Conennect()
	{
		
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			SA_StatusBar.text = "Disconnecting from Play Service...";
			GooglePlayConnection.Instance.Disconnect ();
			return;
		} else {
			SA_StatusBar.text = "Connecting to Play Service...";
			GooglePlayConnection.Instance.Connect ();
			GooglePlayConnection.ActionPlayerConnected += conecc;

            conecc();
		}
        GooglePlayManager.Instance.LoadLeaderBoards();
        // Invoke finds these methods by name, so renaming UdDateScore or OpenUI silently stops
        // these calls.
        Invoke("UdDateScore", 1);
        Invoke("OpenUI",1.5f);
	}

	void conecc(){
		cn = true;
	}

	public void UdDateScore ()
	{
		GooglePlayManager.Instance.SubmitScore (ldboad,PlayerPrefs.GetInt("hightscore"));
	}

	public void OpenUI ()
	{
		GooglePlayManager.instance.ShowLeaderBoardById (ldboad);
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game HUD on the UI object: score and lives, the 20 enemy icons, the on-screen pad and the
/// end panel; starts a level from its button and switches the camera view.
/// </summary>
public class UImanager : MonoBehaviour
{
	public static UImanager Instance;
	public static int score;
	/// <summary>The level being played.</summary>
	public int select;
	/// <summary>Set after a win, so the next level keeps lives and power.</summary>
	public bool getplayerdata;
	public Text textscore, textlife;
	/// <summary>Parent of the 20 enemy icons.</summary>
	public GameObject iconemty;
	/// <summary>Buttons up, down, left, right; each has a normal child 0 and a pressed child 1.</summary>
	public GameObject pad;
	/// <summary>End panel with the children "win" and "lose".</summary>
	public GameObject panelend;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>Shows the total with points added, and keeps it as the best score where it is higher.</summary>
	public void GettxtNowScore (int points)
	{
		int total = score + points;
		textscore.text = total.ToString ();
		if (total > PlayerPrefs.GetInt ("hightscore")) {
			PlayerPrefs.SetInt ("hightscore", total);
			PlayerPrefs.Save ();
		}
	}

	public void GetTexLife (int life)
	{
		textlife.text = life.ToString ();
	}

	/// <summary>Hides enemy icon number count, called with the count left after each spawn.</summary>
	public void Disnable (int count)
	{
		iconemty.transform.GetChild (count).gameObject.SetActive (false);
	}

	/// <summary>1 up, 2 down, 3 left, 4 right shows that button pressed; 0 none.</summary>
	public void UiMuving (int dir)
	{
		for (int i = 0; i < pad.transform.childCount; i++) {
			pad.transform.GetChild (i).GetChild (0).gameObject.SetActive (i + 1 != dir);
			pad.transform.GetChild (i).GetChild (1).gameObject.SetActive (i + 1 == dir);
		}
	}

	/// <summary>Ends play with the win or lose part of the end panel.</summary>
	public void LostMenu (bool win)
	{
		ManaGer._isplay = false;
		panelend.SetActive (true);
		panelend.transform.FindChild ("win").gameObject.SetActive (win);
		panelend.transform.FindChild ("lose").gameObject.SetActive (!win);
		getplayerdata = win;
	}

	/// <summary>The level buttons: loads the level and starts play.</summary>
	public void PlayLevel (int lv)
	{
		select = lv;
		if (!getplayerdata) {
			score = 0;
		}
		Loaddatalv.Instance.Loaddata (lv);
		ManaGer.Instance.PlayAgain (lv);
		Playermuving.Instance.PlayGame ();
		foreach (Transform icon in iconemty.transform) {
			icon.gameObject.SetActive (true);
		}
		panelend.SetActive (false);
		GettxtNowScore (0);
		GetTexLife (Playermuving._life);
		ManaGer._isplay = true;
	}

	/// <summary>The view button: overhead or chase view, with the matching steering.</summary>
	public void ChangeView ()
	{
		Camfolow.instance.is2d = !Camfolow.instance.is2d;
		Camfolow.instance.Oncangeview = true;
		Playermuving.Instance.getview = Camfolow.instance.is2d ? Playermuving.Styleview.vew2d : Playermuving.Styleview.view3d;
	}
}

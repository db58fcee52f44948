/*
 * Maps the Escape key to an action that depends on the current menu state. Update checks the key
 * each frame, and GetStyleAction fires Animator triggers on the UImanager object, toggles the exit
 * panel and moves to the next state. SetStyle lets other code set the state by index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EscapeEvent : MonoBehaviour {

	public AsyncOperation asynn;
	public int isMenu;
	public StyleStay _onstyke;
	public GameObject panelshowexit; 
	void Start () {
		isMenu = 0;
		_onstyke = StyleStay.onmanmenu;
	}
	void Update()
	{
		// The back key (Escape) triggers the action for the current state.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GetStyleAction (_onstyke);
		}
	}
	public void GetStyleAction(StyleStay style)
	{
		// Escape on the main menu opens the exit panel and a second press closes it, while on
		// level select it returns to the main menu; play and home do nothing.
		switch (style) {
		case StyleStay.onmanmenu:
			UImanager.Instance.gameObject.GetComponent<Animator> ().SetTrigger("exit");
			panelshowexit.SetActive (true);
			_onstyke = StyleStay.onopenmenuexit;
			break;
		case StyleStay.onopenmenuexit:
			panelshowexit.SetActive (false);
			UImanager.Instance.gameObject.GetComponent<Animator> ().SetTrigger("closeexit");
			_onstyke = StyleStay.onmanmenu;
			break;

		case StyleStay.onselectlv:
			UImanager.Instance.gameObject.GetComponent<Animator> ().SetTrigger("closelistmenu");
			_onstyke = StyleStay.onmanmenu;
			break;
		case StyleStay.onplay:
			break;
		case StyleStay.onopenhome:
			break;
		default:
			break;
		}
	}
	public void SetStyle(int style)
	{
		// 0 to 4 follow the enum order; other values leave the state unchanged.
		switch (style) {
		case 0:
			_onstyke = StyleStay.onmanmenu;
			break;
		case 1:
			_onstyke = StyleStay.onopenmenuexit;
			break;
		case 2:
			_onstyke = StyleStay.onselectlv;
			break;
		case 3:
			_onstyke = StyleStay.onplay;
			break;
		case 4:
			_onstyke = StyleStay.onopenhome;
			break;
		default:
			break;
		}
	}
		
	public enum StyleStay
	{
		onmanmenu,
		onopenmenuexit,
		onselectlv,
		onplay,
		onopenhome
	}
}

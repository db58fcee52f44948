/*
 * Drives an enemy tank. It fires _bull from _gun at a fixed interval and moves along one axis at a
 * time through its Rigidbody. It picks a new random direction every 5 to 9 seconds, or when
 * GetRundum is called from outside. Firing and movement pause while ManaGer._isplay is false or
 * _itemFreeze is set. A camera-facing canvas holds a health slider: SetValueSlider must set it up
 * before GetValueOnslider subtracts damage and shifts the fill colour.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Emty : MonoBehaviour {
	private int _valuerandum;
	public GameObject _gun, _bull;
	public bool _haveitem;
	public int _checkhaveitem;
	public int _starenamy;
	public GameObject cansat;
	public Rigidbody rb2d;
	public int levelenamy;
	private Transform taget;
	private GameObject _haveitemshow;
	private float _timeforfire;
	public float _speed = 0.5f;
	private StylemuvingEmty stylemuving;
	private GameObject _file;
	public GameObject Rotaygun, tagetlockat;
	private float _delayshowitem;
	private float checkstopmuving;
	public int head = 100;
	private int lasrandum;
	private Slider sldhead;
	private float valuediv;
    public float _timedelay =3;
    private bool _alowcall = true;
    private Color cl = Color.blue;
	void Awake ()
	{

	}
	void Start ()
	{
		
		cansat = transform.Find("Canvas").gameObject;
		sldhead = cansat.transform.GetChild (0).gameObject.GetComponent<Slider> ();
		taget = Camera.main.gameObject.transform;
		rb2d = gameObject.GetComponent<Rigidbody> ();
		// The speed and fire-rate variants are chosen by the instantiated clone name, so renaming
		// the prefabs changes their behaviour.
		if (this.gameObject.name == "Emty_fast(Clone)") {
			_speed = _speed * 4;
		}
		_haveitemshow = transform.Find("Canvas").gameObject.transform.Find("Imageitem").gameObject;
		// The integer Random.Range excludes 6, so the values 0 to 5 give a one-in-six chance of
		// carrying an item.
		_checkhaveitem = Random.Range (0, 6);
		if (_checkhaveitem == 0) {
			_haveitem = true;
		} else {
			_haveitem = false;
		}
		stylemuving = StylemuvingEmty.right;
		_valuerandum =1;
		lasrandum = 1;
		StartCoroutine (ChangeStylemuving ());
		GetRundum ();
        if (this.gameObject.name == "Emty_gun(Clone)")
        {
            _timedelay = 0.5f;
        }

       
    }

	void Update ()
	{
		// Copies the camera rotation so the health canvas keeps facing the camera.
		cansat.transform.rotation = taget.rotation;
		if (ManaGer._isplay&&!ManaGer._itemFreeze) {
			_timeforfire += Time.deltaTime;
			if (_timeforfire > _timedelay) {
				_file = Instantiate (_bull, _gun.transform.position, _gun.transform.rotation);
				if (this.gameObject.name == "Emty_gun(Clone)") {
					_file.gameObject.GetComponent<bull> ()._speed = 10;
				}
				_timeforfire = 0;
			}
		}
		// Blinks the item marker: it is visible for the first 0.2 s of each 0.4 s cycle.
		if (_haveitem) {
			_delayshowitem += Time.deltaTime;
			if (_delayshowitem < 0.2) {
				_haveitemshow.SetActive (true);
			}
			if (_delayshowitem >= 0.2) {
				_haveitemshow.SetActive (false);
			}
			if (_delayshowitem >= 0.4) {
				_delayshowitem = 0;
			}
		} else {
			_haveitemshow.SetActive (false);
		}

		// Turns the turret toward tagetlockat, covering part of the remaining angle each frame,
		// scaled by 10 times the frame time.
		Quaternion _rotationpot = Quaternion.LookRotation (tagetlockat.transform.position - Rotaygun.transform.position);
		Rotaygun.transform.rotation = Quaternion.Slerp (Rotaygun.transform.rotation, _rotationpot, 10 * Time.deltaTime);
	}


	void FixedUpdate ()
	{
		if (ManaGer._isplay&&!ManaGer._itemFreeze) {
			switch (stylemuving) {
			case StylemuvingEmty.up:
				rb2d.velocity = new Vector3 (0, 0, _speed);
				checkstopmuving = 0;
				break;
			case StylemuvingEmty.down:
				rb2d.velocity = new Vector3 (0, 0, -_speed);
				checkstopmuving = 0;
				break;
			case StylemuvingEmty.left:
				rb2d.velocity = new Vector3 (-_speed, 0, 0);
				checkstopmuving = 0;
				break;
			case StylemuvingEmty.right:
				rb2d.velocity = new Vector3 (_speed, 0, 0);
				checkstopmuving = 0;
				break;
			// After 2 seconds standing still, asks for a new direction so a stopped tank starts
			// moving again.
			case StylemuvingEmty.nullmuving:
				rb2d.velocity = new Vector3 (0, 0, 0);
				checkstopmuving += Time.deltaTime;
				if (checkstopmuving >= 2) {
					GetRundum ();
					checkstopmuving = 0;
				}
				break;
			default:
				break;
			}
		} else {
			rb2d.velocity = Vector3.zero;
		}


	}

	/// <summary>
	/// Starts a fresh copy of itself after each wait, so one chain runs for the object's life.
	/// While frozen, the change is skipped but the timer keeps going.
	/// </summary>
	IEnumerator ChangeStylemuving ()
	{
		float valuechange = Random.Range (5, 10);
		yield return new WaitForSeconds (valuechange);
		if (!ManaGer._itemFreeze) {
			GetRundum ();
		}

		StartCoroutine (ChangeStylemuving ());
	}

	/// <summary>
	/// Stops the tank at once. _alowcall keeps repeated calls from starting overlapping direction
	/// picks.
	/// </summary>
	public void GetRundum ()
	{
		stylemuving = StylemuvingEmty.nullmuving;
        if (_alowcall)
        {
            _alowcall = false;
            StartCoroutine(DelayforRandum());
        }
	}

	IEnumerator DelayforRandum ()
	{
		
		_valuerandum = Random.Range (0, 4);
		// Rerolls until the result differs from the last direction, so each change really turns
		// the tank.
		while (_valuerandum == lasrandum) {
			_valuerandum = Random.Range (0, 4);
		}
		lasrandum = _valuerandum;
		yield return new WaitForSeconds (0.05f);
		switch (_valuerandum) {
		case 0:
			stylemuving = StylemuvingEmty.up;
			// Child 0 is rotated so its visual faces the matching direction of travel.
			transform.GetChild (0).gameObject.transform.eulerAngles = new Vector3 (180, 90, 180);
			break;
		case 1:
			stylemuving = StylemuvingEmty.right;
			transform.GetChild (0).gameObject.transform.eulerAngles = new Vector3 (180, 180, 180);
			break;
		case 2:
			stylemuving = StylemuvingEmty.down;
			transform.GetChild (0).gameObject.transform.eulerAngles = new Vector3 (180, -90, 180);
			break;
		case 3:
			stylemuving = StylemuvingEmty.left;
			transform.GetChild (0).gameObject.transform.eulerAngles = new Vector3 (180, 0, 180);
			break;
		}
        // Reopened only after the new direction is set, so calls during the 0.05 s wait only keep
        // the tank stopped.
        _alowcall = true;
	}
	void OnCollisionEnter2D (Collision2D coll)
	{
		// Touching another enemy or the player turns both 2D colliders into triggers so the bodies
		// can pass through.
		if (coll.gameObject.tag == "emty" || coll.gameObject.tag == "player") {
			gameObject.GetComponent<BoxCollider2D> ().isTrigger = true;
			gameObject.GetComponent<EdgeCollider2D> ().isTrigger = true;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.gameObject.tag == "emty") {
			StartCoroutine (Delayforexit (gameObject, other.gameObject));
		}
	}

	/// <summary>
	/// After half a second, restores solid colliders on both objects. Each one is checked first,
	/// since either may have been destroyed meanwhile.
	/// </summary>
	IEnumerator Delayforexit (GameObject _this, GameObject other)
	{
		yield return new WaitForSeconds (0.5f);
		if (_this.gameObject != null) {
			_this.gameObject.GetComponent<BoxCollider2D> ().isTrigger = false;
			_this.gameObject.GetComponent<EdgeCollider2D> ().isTrigger = false;

		}
		if (other.gameObject != null) {
			other.gameObject.GetComponent<BoxCollider2D> ().isTrigger = false;
			other.gameObject.GetComponent<EdgeCollider2D> ().isTrigger = false;

		}
	}

	void OnDestroy ()
	{
		// Clears the flag GunPlayer sets while an enemy is inside its trigger, because a destroyed
		// enemy sends no exit event.
		if (GunPlayer.Instance != null) {

			GunPlayer.__stayemty = false;
		}
	}

	/// <summary>
	/// Looks the slider up again, since this can be called before Start. valuediv is 1/max: with
	/// max 100, each damage point shifts the colour by 0.01.
	/// </summary>
	public void SetValueSlider (float value)
	{
		cansat = transform.Find ("Canvas").gameObject;
		sldhead = cansat.transform.GetChild (0).gameObject.GetComponent<Slider> ();
		sldhead.maxValue = value;
		sldhead.value = value;
       cl= sldhead.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Image>().color;
        valuediv = 1 / sldhead.maxValue;
	}

	/// <summary>
	/// With max 100 and value 25, red rises and blue falls by 0.25 while the slider drops by 25.
	/// </summary>
	public void GetValueOnslider (int value)
	{
        cl.r += valuediv * value;
        cl.b -= valuediv * value;
		sldhead.value = sldhead.value - value;
		sldhead.transform.GetChild (1).transform.GetChild (0).gameObject.GetComponent<Image> ().color=cl;
	}

	private enum StylemuvingEmty
	{
		up,
		down,
		left,
		right,
		nullmuving
	}
}

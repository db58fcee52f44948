/*
 * Drives the player object: arrow keys or UI calls to MuvingPlayer pick a direction, Update turns
 * it into a Rigidbody velocity each frame, and when input stops the position is eased onto a 0.12
 * grid. GetBullet spawns bullets at the gun child, limited by a cooldown and by how many of this
 * player's bullets still exist, with _star raising both limits. OnTriggerStay applies pickups by
 * tag. Die hides the model and GettranformWendie respawns it two seconds later, or opens the lost
 * menu when no lives remain. Static _life, _star and GetStarlv, and Instance set in Awake, are
 * shared with other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Playermuving : MonoBehaviour
{
    public GameObject sungfect;
    public GameObject px;
    public enum Styleview
    {
        vew2d,
        view3d,
    }
    public Styleview getview;
    public enum Stylemuving
    {
        up,
        down,
        left,
        right,
        emtynull,
    }
    /// <summary>
    /// Current direction, read by Update to build the velocity and set by MuvingPlayer from the
    /// pressed code or the model's yaw.
    /// </summary>
    private Stylemuving Stylemuve;
    public GameObject _bullet;
    private GameObject Gun;
    /// <summary>
    /// Seconds since the last shot. Update adds to it every frame and each shot resets it to 0, and
    /// GetBullet compares it with 0.5 or 0.2.
    /// </summary>
    private float _timedelayshoot;
    private bool _getshoot;
    public GameObject _brick;
    public static Playermuving Instance;
    private Stylemuving _checkStylemuve;
    private float _valuecheck;
    public GameObject _showplayer;
    /// <summary>
    /// Lives left. Start sets it to 2, each respawn takes one, and a death while it is 0 ends the
    /// run, so 2 lives allow three deaths.
    /// </summary>
    public static int _life;
    public bool _neverdie;
    /// <summary>
    /// Power level from 0 to 3, raised by star pickups. At 3 two bullets may exist at once with a
    /// 0.2 s cooldown instead of one bullet and 0.5 s. It is also passed to the Animator as "star".
    /// </summary>
    public static int _star;
    public GameObject _muvingtaget;
    private GameObject soundmuving;


    private Rigidbody rb2d;
    public GameObject Rotaygun;

    public Transform tagetlockat;

    private float _vector2x = .12f;
    private float _vector2y = .12f;
    private float _distincheck = .24f;
    private float _speedjump = .2f;
    /// <summary>
    /// In the 3D view isrotay allows one turn per key press. ExitMuving sets it back to true, so
    /// holding a key does not keep spinning the model.
    /// </summary>
    private bool ischeck = true;
    /// <summary>
    /// Update applies the direction velocity only while this is true. Otherwise it stops the body
    /// and snaps it to the grid.
    /// </summary>
    private bool ismoving = true;
    private bool isrotay = true;
    public float _speed = 10;
    public GameObject MakeEffctDie;
    private float startx = .12f;
    private float starty = .12f;
    /// <summary>
    /// Bullets fired by this player. Destroyed bullets turn into null entries, which GetBullet
    /// removes before counting.
    /// </summary>
    public List<GameObject> _countbulls = new List<GameObject>();
    private float delaytagetmuving;
    private float _speedjumpplayer = .24f;
    private float _timedelay_speedjumpplayer = .12f;
    /// <summary>
    /// Running state that SmoothDamp needs between frames while easing onto the grid.
    /// </summary>
    Vector3 velocity = Vector3.zero;
    public float _speedfolow = 10;
    /// <summary>
    /// Grid step used to round x and z when the player stops.
    /// </summary>
    private float cell_size=.12f;

    /// <summary>
    /// Cleared by Die and set again by GettranformWendie.
    /// </summary>
    private bool candie = true;
    /// <summary>
    /// PlayGame sets this to 3, and each respawn that spends a life lowers it by one.
    /// </summary>
    public static int GetStarlv=3;
    public GameObject bullet;
    public GameObject make;
    private float _folowx;
    private float _folowy;
    private float x;
    private float y;
    private float z;
    /// <summary>
    /// True from Die until the respawn. While true, MuvingPlayer and GetBullet do nothing.
    /// </summary>
    public bool die;
    /// <summary>
    /// False during the first phase of DeLayAnimationNotDie. MuvingPlayer then only calls
    /// ExitMuving, and the grid snap in Update is skipped.
    /// </summary>
    public bool _ismuving;



    void Awake()
    {
        // Set in Awake so the reference exists before other scripts' Start methods use it.
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        getview = Styleview.vew2d;
        // The main camera's second child is the movement sound. MuvingPlayer turns it on and
        // ExitMuving turns it off.
        soundmuving = Camera.main.gameObject.transform.GetChild(1).gameObject;
        rb2d = GetComponent<Rigidbody>();
        _star = 0;
        _life = 2;
        Stylemuve = Stylemuving.up;
        ismoving = false;
        // Bullets spawn at this object's position and take the rotation of the "play3D" model.
        Gun = transform.FindChild("play3D").transform.FindChild("gun").gameObject;
        _timedelayshoot = 0;
        // GetBullet fires only while child 0 is active, so no shots are possible until
        // DeLayAnimationNotDie turns it on.
        transform.GetChild(0).gameObject.SetActive(false);
        startx = this.transform.position.x;
        starty = this.transform.position.y;
        die=false;
    }
    public void PlayGame()
    {
        // Starts the run with 1.5 s of intro and then 4 s in which hits are ignored.
        StartCoroutine(DeLayAnimationNotDie(4, 1.5f));
        transform.FindChild("play3D").gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        Camfolow.instance.Bostdie = false;
        GetStarlv=3;
    }
    /// <summary>
    /// Runs in two timed phases. First, input is off while _showplayer's first child and child 2
    /// are shown. After newstart seconds, movement and firing are enabled and _neverdie holds for
    /// value more seconds. For example, PlayAgain's (5, 1.5) accepts input at 1.5 s and makes the
    /// player hittable at 6.5 s.
    /// </summary>
    IEnumerator DeLayAnimationNotDie(float value,float newstart)
    {
       
        _ismuving = false;
        _showplayer.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(newstart);
        _ismuving = true;
        GunPlayer.__stayemty = false;
        _showplayer.transform.GetChild(0).gameObject.SetActive(false);
        _neverdie = true;
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(value);
        _neverdie = false;
        gameObject.transform.GetChild(2).gameObject.SetActive(false);
    }

    public void MuvingPlayer(int _value)
    {

        // Input counts only after the intro, while the game is not paused and while the player is
        // alive. Any blocked call falls through to ExitMuving.
        if (_ismuving && Time.timeScale != 0 && !die)
        {
            if (Soundmanger._pnensound)
            {
                soundmuving.SetActive(true);
            }
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetInteger("star", _star);
            // Sends the UI the direction code, and ExitMuving later sends 0.
            UImanager.Instance.UiMuving(_value);
       
                switch (getview)
                {
                    case Styleview.vew2d:
                        ismoving = true;
                        // Codes are 1 up, 2 down, 3 left and 4 right. Any other value keeps the
                        // previous direction. The 2D view sets the model's yaw to an absolute 0,
                        // 180, -90 or 90 degrees.
                        switch (_value)
                        {
                            case 1:
                                Stylemuve = Stylemuving.up;
                                transform.FindChild("play3D").gameObject.transform.eulerAngles= new Vector3(0, 0, 0);
                                break;
                            case 2:
                                Stylemuve = Stylemuving.down;
                                transform.FindChild("play3D").gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
                                break;
                            case 4:
                                Stylemuve = Stylemuving.right;
                            transform.FindChild("play3D").gameObject.transform.eulerAngles = new Vector3(0, 90, 0);
                            break;
                            case 3:
                                Stylemuve = Stylemuving.left;
                            transform.FindChild("play3D").gameObject.transform.eulerAngles = new Vector3(0, -90, 0);
                            break;

                        }
                        break;
                    case Styleview.view3d:
                        // The 3D view turns the model relative to its current yaw, once per press
                        // because of isrotay, and gives child 3 an absolute z-rotation. Code 1
                        // keeps the current yaw and is the only code here that sets ismoving.
                        switch (_value)
                        {
                            case 1:
                                ismoving = true;
                                if (isrotay)
                                {
                                    isrotay = false;

                                }
                            transform.GetChild(3).gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
                                break;
                            case 2:
                                if (isrotay)
                                {
                                    transform.FindChild("play3D").gameObject.transform.eulerAngles = new Vector3(transform.FindChild("play3D").gameObject.transform.eulerAngles.x, transform.FindChild("play3D").gameObject.transform.eulerAngles.y + 180, transform.FindChild("play3D").gameObject.transform.eulerAngles.z);
                                    isrotay = false;

                                }
                            transform.GetChild(3).gameObject.transform.eulerAngles = new Vector3(0, 0, 180);
                                break;
                            case 3:
                                if (isrotay)
                                {
                                    transform.FindChild("play3D").gameObject.transform.eulerAngles = new Vector3(transform.FindChild("play3D").gameObject.transform.eulerAngles.x, transform.FindChild("play3D").gameObject.transform.eulerAngles.y - 90, transform.FindChild("play3D").gameObject.transform.eulerAngles.z);
                                    isrotay = false;

                                }
                            transform.GetChild(3).gameObject.transform.eulerAngles = new Vector3(0, 0, 90);
                                break;
                            case 4:
                                if (isrotay)
                                {
                                    transform.FindChild("play3D").gameObject.transform.eulerAngles = new Vector3(transform.FindChild("play3D").gameObject.transform.eulerAngles.x, transform.FindChild("play3D").gameObject.transform.eulerAngles.y + 90, transform.FindChild("play3D").gameObject.transform.eulerAngles.z);
                                    isrotay = false;

                                }
                            transform.GetChild(3).gameObject.transform.eulerAngles = new Vector3(0, 0, -90);
                                break;
                        }
                        ischeck = false;
                        // The direction is read back from the resulting yaw. eulerAngles reports 0
                        // to 360, so a yaw of -90 reads as 270 and is mapped back. For example,
                        // yaw 0 plus a left turn gives 270, then -90, then left. The cast
                        // truncates, so a yaw such as 89.99 becomes 89, matches no case and leaves
                        // the direction unchanged.
                        int angle = (int)(transform.FindChild("play3D").gameObject.transform.eulerAngles.y);
                        if (angle == 270)
                        {
                            angle = -90;
                        }
                        switch (angle)
                        {
                            case 0:
                                Stylemuve = Stylemuving.up;
                                break;
                            case 180:
                                Stylemuve = Stylemuving.down;
                                break;
                            case 90:
                                Stylemuve = Stylemuving.right;
                                break;
                            case -90:
                                Stylemuve = Stylemuving.left;
                                break;

                        }
                        break;
                }
    

        }
        else
        {
            ExitMuving();
        }
    }
    /// <summary>
    /// Resets the per-press flags, saves the last direction in _checkStylemuve, sets the UI code to
    /// 0 and stops the Animator and the movement sound.
    /// </summary>
    public void ExitMuving()
    {
        ismoving = false;
        ischeck = true;
        isrotay = true;
        GetComponent<Animator>().enabled = false;
        _checkStylemuve = Stylemuve;
        UImanager.Instance.UiMuving(0);
        soundmuving.SetActive(false);
    }

			/// <summary>
			/// fire is true while the fire control is held. Firing needs child 0 to be active,
			/// which is off during the intro and after the last life is lost.
			/// </summary>
			public void GetBullet(bool fire)
			{ 

				if (Time.timeScale!=0 && !die) {
					
					if (fire) {
						


						// Shows child 1 of make while fire is held and child 0 when it is
						// released.
						make.transform.GetChild(0).gameObject.SetActive(false);
						make.transform.GetChild (1).gameObject.SetActive (true);
						if (transform.GetChild (0).gameObject.active) {
							// Bullets already destroyed become null and must not count toward the
							// limit.
							_countbulls.RemoveAll (b => b == null);
							// Below 3 stars, a shot needs no living bullet and more than 0.5 s
							// since the last shot. At 3 stars it needs fewer than two living
							// bullets and more than 0.2 s. For example, at 3 stars with one bullet
							// alive and 0.3 s elapsed, a second bullet fires.
							if (_star < 3) {
								if (_countbulls.Count < 1 && _timedelayshoot > .5f) {
									GameObject shell = Instantiate (bullet, Gun.transform.position, transform.FindChild ("play3D").gameObject.transform.rotation);
									_countbulls.Add (shell);
									_timedelayshoot = 0;
                                // A muzzle effect spawns at px and is destroyed after 0.5 s.
                                GameObject flash = Instantiate (sungfect, px.transform.position, transform.FindChild ("play3D").gameObject.transform.rotation);
                                Destroy (flash, .5f);
								}
							} else if (_countbulls.Count < 2 && _timedelayshoot > .2f) {
								GameObject shell = Instantiate (bullet, Gun.transform.position, transform.FindChild ("play3D").gameObject.transform.rotation);
								_countbulls.Add (shell);
								_timedelayshoot = 0;
                            GameObject flash = Instantiate (sungfect, px.transform.position, transform.FindChild ("play3D").gameObject.transform.rotation);
                            Destroy (flash, .5f);
							}


						}

					} else {
						make.transform.GetChild (0).gameObject.SetActive (true);
						make.transform.GetChild (1).gameObject.SetActive (false);
					}

				}
			}

    // Update is called once per frame
    void Update()
    {

        // The cooldown timer keeps running during the intro and while dead.
        _timedelayshoot += Time.deltaTime;
        // While GunPlayer.__stayemty is true the body is held still. The intro and the respawn set
        // it back to false.
        if (GunPlayer.__stayemty)
        {
            rb2d.velocity = Vector2.zero;
            
        }
        else
        {
            // Movement is on the x/z plane only: up is +z, down is -z, left is -x and right is +x,
            // all at _speed.
            if (ismoving)
            {
                switch (Stylemuve)
                {
                    case Stylemuving.up:
                        rb2d.velocity = new Vector3(0, 0, _speed);
                        break;
                    case Stylemuving.down:
                        rb2d.velocity = new Vector3(0, 0, -_speed);
                        break;
                    case Stylemuving.left:
                        rb2d.velocity = new Vector3(-_speed, 0, 0);
                        break;
                    case Stylemuving.right:
                        rb2d.velocity = new Vector3(_speed, 0, 0);
                        break;
                    case Stylemuving.emtynull:
                        rb2d.velocity = new Vector3(0,0,0);
                        break;

                }


            }
            else
            {
                rb2d.velocity= Vector2.zero;
                delaytagetmuving = _timedelay_speedjumpplayer - 0.05f;

                // When no key is held, x and z are rounded to the nearest multiple of 0.12 and
                // eased there over about 0.1 s. For example, x = 0.31 gives 0.31 / 0.12 = 2.58,
                // which rounds to 3, so x moves to 0.36. The respawn point is excluded.
                if (_ismuving&&gameObject.transform.position != new Vector3(2.281f,.12f, 0) )
                {
                    z = Mathf.Round(transform.position.z / cell_size) * cell_size;
                    x = Mathf.Round(transform.position.x / cell_size) * cell_size;
                    y = (transform.position.y);
                    transform.position = Vector3.SmoothDamp(transform.position,new Vector3(x,y,z), ref velocity, .1f);
                }
            }
                }


        // Rotaygun turns toward tagetlockat, covering 10 × deltaTime of the remaining angle each
        // frame.
        Quaternion _agle = Quaternion.LookRotation(tagetlockat.transform.position - Rotaygun.transform.position);
        Rotaygun.transform.rotation = Quaternion.Slerp(Rotaygun.transform.rotation, _agle, 10 * Time.deltaTime);
        InPutEditer();

    }

    #region muvingplayer
    private void InPutEditer()
    {
        // Only one direction is used per frame, checked in the order left, right, down, up.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            MuvingPlayer(3);

        }
        else
        if (Input.GetKey(KeyCode.RightArrow))
        {
            MuvingPlayer(4);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            MuvingPlayer(2);
        }
        else if (Input.GetKey(KeyCode.UpArrow))
        {


            MuvingPlayer(1);
        }

        // Releasing any arrow calls ExitMuving even if another arrow is still held. GetKey then
        // restarts movement on the next frame.
        if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.UpArrow))
        {
            ExitMuving();
        }
    }
    #endregion




    #region deleplaygame
    /// <summary>
    /// Stops movement first. candie blocks a second death from starting before the respawn two
    /// seconds later, and _neverdie ignores hits during invulnerability.
    /// </summary>
    public void Die()
    {
        // ExitMuving runs even when the hit is ignored, so a blocked death still stops movement.
        ExitMuving();
        if (!_neverdie && candie)
        {
            candie = false;
            // The death effect is removed after 2 s, which matches the respawn delay.
            GameObject explosion = Instantiate(MakeEffctDie, transform.position, Quaternion.identity);
            Destroy(explosion, 2);
            transform.FindChild("nap").gameObject.SetActive(false);
            transform.FindChild("play3D").gameObject.SetActive(false);
            transform.FindChild("sungmay").gameObject.SetActive(false);
            die = true;
			// Invoke finds the method by its name string, so renaming GettranformWendie stops the
			// respawn.
			Invoke("GettranformWendie",2);

        }




    }
    /// <summary>
    /// Restores the model, clears active items through Showitemmanager, re-enables the hidden
    /// children and moves the player to the spawn point. Assigning a Vector2 sets z to 0.
    /// </summary>
    void GettranformWendie()
    {
            transform.FindChild("play3D").gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
            Showitemmanager.instance.Deleteallitem();
            candie = true;
            die = false;
            transform.FindChild("nap").gameObject.SetActive(true);
            transform.FindChild("play3D").gameObject.SetActive(true);
            transform.FindChild("sungmay").gameObject.SetActive(true);
            transform.position = new Vector2(2.281f,.12f);

        transform.GetChild(0).gameObject.transform.eulerAngles =new Vector3(0,0,0);
        transform.GetChild(0).transform.localScale = new Vector3(1,1,1);
			transform.GetChild (3).gameObject.transform.eulerAngles = new Vector3 (0, 0, 0);
			GunPlayer.__stayemty = false;
			// Each respawn spends a life. With _life at 2, the first death leaves 1, the second
			// leaves 0, and the third takes the else branch.
			if (_life > 0) {
				_life--;
            UImanager.Instance.GetTexLife (_life);

				StartCoroutine (DeLayAnimationNotDie (5, 1.5f));
				_muvingtaget.transform.position = new Vector2 (2.281f, .12f);
            transform.GetChild(0).gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
                GetStarlv--;
            } else {
				// Turning child 0 off blocks firing. The lost menu opens with false and
				// ManaGer._isplay is cleared.
				transform.GetChild (0).gameObject.SetActive (false);
				UImanager.Instance.LostMenu (false);
				ManaGer._isplay = false;
			}
		// The bullet list is emptied in both branches, so the next shot is not blocked by old
		// bullets.
		_countbulls.Clear ();


    }
    #endregion

    /// <summary>
    /// Shows or hides child 7. The parameter hides the die field of the same name.
    /// </summary>
    public void GetItemNevedie(bool die)
    {
        gameObject.transform.GetChild(7).gameObject.SetActive(die);
    }

    void OnTriggerStay(Collider other)
    {




        // Runs on every physics step of an overlap, so a pickup happens only once the centers are
        // closer than 0.5 units. Each tag removes the item from ManaGer's list, reports a name and
        // a number to Showitemmanager, shows a 500 popup and destroys the item. Destroy takes
        // effect at the end of the frame, so other.transform is still usable after it.
        if (Vector3.Distance(gameObject.transform.position, other.gameObject.transform.position) < .5f)
        {
            if (other.gameObject.tag == "item_undying")
            {
                PlaysoundItem();
                ManaGer.Instance.listgameitem.Remove(other.gameObject);
                if (Soundmanger._pnensound)
                {
                    Camera.main.transform.GetChild(4).gameObject.GetComponent<AudioSource>().Play();
                }
                Showitemmanager.instance.Getitem("bv",30);
                Destroy(other.gameObject);
                Canvatword.Instance.ShowGame(other.transform, 500);
            }
            if (other.gameObject.tag == "item_dieall")
            {
                 Showitemmanager.instance.Getitem("bom",1);
                ManaGer.Instance.listgameitem.Remove(other.gameObject);
                PlaysoundItem();
                ManaGer.Instance.Itemdestroiallitem();
                // After all enemies on screen are destroyed, their number is subtracted from the
                // remaining total. For example, a total of 2 with 2 on screen reaches 0 and opens
                // LostMenu(true). A total of 5 with 2 on screen leaves 3.
                ManaGer._countemty -= ManaGer.Instance._emtyinsceen.Count;
                ManaGer.Instance._emtyinsceen.Clear();
                if (ManaGer.Instance._emtyinsceen.Count == 0 && ManaGer._countemty == 0)
                {
                    
                    UImanager.Instance.LostMenu(true);

                }


                Destroy(other.gameObject);
                Canvatword.Instance.ShowGame(other.transform, 500);

            }
            if (other.gameObject.tag == "item_Freeze")
            {
                ManaGer.Instance.listgameitem.Remove(other.gameObject);
                PlaysoundItem();
				Showitemmanager.instance.Getitem("time",40);
                Destroy(other.gameObject);
                Canvatword.Instance.ShowGame(other.transform, 500);
            }
            if (other.gameObject.tag == "item_life")
            {
                ManaGer.Instance.listgameitem.Remove(other.gameObject);
                PlaysoundItem();
                // This adds a life with no upper limit and updates the life display.
                _life++;
                UImanager.Instance.GetTexLife(_life);
                Canvatword.Instance.ShowGame(other.transform, 500);
				Showitemmanager.instance.Getitem("add",.5f);
                Destroy(other.gameObject);
            }
            if (other.gameObject.tag == "item_upmybos")
            {
                Showitemmanager.instance.Getitem("upbost",60);
                ManaGer.Instance.listgameitem.Remove(other.gameObject);
                PlaysoundItem();
                // The coroutine is started on ManaGer, so it runs on that object rather than on
                // the player.
                ManaGer.Instance.StartCoroutine(ManaGer.Instance.Delayshowboss());
                Destroy(other.gameObject);
                Canvatword.Instance.ShowGame(other.transform, 500);


            }
            if (other.gameObject.tag == "item_star")
            {
                PlaysoundItem();
                Showitemmanager.instance.Getitem("star",1);
                ManaGer.Instance.listgameitem.Remove(other.gameObject);
                // Stars stop at 3. A star pickup at 3 still plays its sound and popup.
                if (_star < 3)
                {
                    _star++;
                    StartCoroutine(DelayStarGeAnimation());

                }
                Destroy(other.gameObject);
                Canvatword.Instance.ShowGame(other.transform, 500);

            }
            if (other.gameObject.tag == "item_gun2")
            {
                Showitemmanager.instance.Getitem("gun",0);
                ManaGer.Instance.listgameitem.Remove(other.gameObject);
                PlaysoundItem();
                Canvatword.Instance.ShowGame(other.transform, 500);

                // The gun pickup sets the power level straight to the maximum of 3.
                _star = 3;
                StartCoroutine(DelayStarGeAnimation());
                Destroy(other.gameObject);

            }


        }
    }
    void PlaysoundItem()
    {
        if (Soundmanger._pnensound)
        {
           Camera.main.transform.GetChild(5).gameObject.GetComponent<AudioSource>().Play();
         }
    }
    /// <summary>
    /// Turns the Animator on for 0.2 s with the new star value so the model changes, then turns it
    /// off again.
    /// </summary>
    public IEnumerator DelayStarGeAnimation()
    {
        GetComponent<Animator>().enabled = true;

        GetComponent<Animator>().SetInteger("star", _star);
        yield return new WaitForSeconds(.2f);
        GetComponent<Animator>().enabled = false;
    }
    public void PlayAgain()
    {
        // When UImanager's getplayerdata is true, the current stars and lives are kept. Otherwise
        // they are reset to 0 and 2.
        if (!UImanager.Instance.getplayerdata)
        {
            _star = 0;
            _life = 2;
        }
        transform.GetChild(0).gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
        transform.GetChild(3).gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        StartCoroutine(DelayStarGeAnimation());
        UImanager.Instance.GetTexLife(_life);
        StartCoroutine(DeLayAnimationNotDie(5, 1.5f));
        transform.position = new Vector2(2.281f, .12f);
        _muvingtaget.transform.position = new Vector2(2.281f, .12f);

        transform.GetChild(0).gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        _countbulls.Clear();
    }
}

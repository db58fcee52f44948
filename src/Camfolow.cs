/*
 * Moves a camera rig between a top-down orthographic view and a view that follows taget. While
 * Oncangeview is set, Update glides toward the view chosen by is2d and clears the flag on arrival;
 * otherwise it snaps to the 2D point or follows taget at offset (xx, yy, zz). getoaint raises that
 * offset, which then eases down to zero, and Bostdie swaps following for a slow rise that watches
 * tagetmove.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
public class Camfolow : MonoBehaviour
{
    public Transform taget;
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static Camfolow instance;
    /// <summary>
    /// Follow offset added to taget's world position; Start sets (0, 2, -1).
    /// </summary>
    public float xx, yy, zz;
    public Animator amin;
    public Transform tagetpoain;
    public Transform tagetmove;
    public Transform tgaget2d;
    public Transform tgaget3d;
    public Transform lockat2d;
    public Transform lockat3d;
    public bool Bostdie;
    public bool delay;
    public bool is2d;
    public bool Oncangeview;
    private float delayx;
    private float delayy;
    private float delayz;
    private bool call=true;
    /// <summary>
    /// True when the next 2D transition must first record the current Euler angles; the 3D
    /// transition sets it again on arrival.
    /// </summary>
    private bool capture=true;
    public void VibrateCamera()
    {
        amin.enabled = true;
    }
    // Start is called before the first frame update
    void Start()
    {
        is2d = true;
        instance = this;
        amin = GetComponent<Animator>();
        xx = 0.0f;
        yy = 2f;
        zz = -1.0f;
        getanilatic();
        delay = false;
    }
    private void getanilatic()
    {
       

        int amountOfPotions = 5;
        int coins = 100;
        string item = "Weapon_102";
        

        const string gameOverEventName = "gameOver";

        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("potions", amountOfPotions);
        eventData.Add("coins", coins);
        eventData.Add("activeWeapon", item);
        Analytics.CustomEvent(gameOverEventName, eventData);
    }
    /// <summary>
    /// Sets delay so the follow branch eases yy and zz toward 0 at 20 units per second: 2.5 takes
    /// 0.125 s and 1.5 takes 0.075 s.
    /// </summary>
    public void getoaint()
    {
        yy = 2.5f;
        zz = -1.5f;
        delay = true;
    }
    public void GetAnimation()
    {
     GetComponent<Animator>().enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (Oncangeview)
        {
            if (is2d)
            {
                
                transform.position = Vector3.MoveTowards(transform.position, tgaget2d.transform.position,10 * Time.deltaTime);
                Quaternion rotation = Quaternion.LookRotation(lockat2d.transform.position - transform.position);
                // Slerp clamps t to 1, which is reached at 60 fps, so this yields the look
                // rotation; the eased angles below replace it anyway.
                transform.rotation = Quaternion.Slerp(lockat2d.transform.rotation, rotation, 300 * Time.deltaTime);
                if (capture)
                {
                    capture = false;
                    delayx = transform.eulerAngles.x;
                    delayy = transform.eulerAngles.y;
                    delayz = transform.eulerAngles.z;
                }
                // Each angle moves 100 degrees per second toward (90, 0, 0); starting from x = 30
                // it arrives in 0.6 s.
                delayx = Mathf.MoveTowards(delayx, 90, 100 * Time.deltaTime);
                delayy = Mathf.MoveTowards(delayy, 0, 100 * Time.deltaTime);
                delayz = Mathf.MoveTowards(delayz, 0, 100 * Time.deltaTime);
                transform.eulerAngles = new Vector3(delayx, delayy, delayz);
                // Exact float tests hold because MoveTowards returns the target itself once within
                // one step.
                if (transform.position == tgaget2d.transform.position && delayx == 90 && delayy == 0 && delayz == 0)
                {
                    Oncangeview = false;
                }
            }
            else
            {
                // The 3D transition ends at taget; tgaget3d only supplies the look point and base
                // rotation.
                transform.position = Vector3.MoveTowards(transform.position, taget.transform.position,10 * Time.deltaTime);
                Quaternion rotation = Quaternion.LookRotation(tgaget3d.transform.position - transform.position);
                transform.rotation = Quaternion.Slerp(tgaget3d.transform.rotation, rotation, 300 * Time.deltaTime);
                if (transform.position == taget.transform.position)
                {
                    capture = true;
                    Oncangeview = false;
                }
            }
            
        }
        else
        {
            if (is2d)
            {
                transform.position = tgaget2d.transform.position;
                transform.GetChild(0).GetComponent<Camera>().orthographic = true;
                transform.GetChild(0).GetComponent<Camera>().orthographicSize = 3.43f;
                transform.eulerAngles = new Vector3(90, 0, 0);
            }
            else
            {
                if (delay)
                {
                    if (yy!=0)
                    {
                        yy = Mathf.MoveTowards(yy, 0, 20 * Time.deltaTime); 
                    }
                    if (zz!=0)
                    {
                        zz = Mathf.MoveTowards(zz, 0, 20 * Time.deltaTime);
                    }
                    if (yy == 0 && zz == 0)
                    {
                        delay = false;
                    }
                }
                if (Bostdie)
                {
                    // tagetmove slides to tagetpoain at 3 units per second while the rig climbs
                    // 0.5 units per second on its local y axis.
                    tagetmove.transform.position = Vector3.MoveTowards(tagetmove.transform.position, tagetpoain.transform.position, 3 * Time.deltaTime);
                    transform.Translate(0, 0.5f * Time.deltaTime, 0);
                    transform.LookAt(tagetmove);
                }
                else
                {
                    // The offset is in world space and the rotation is copied, so the offset
                    // doesn't turn with taget.
                    transform.position = new Vector3(taget.transform.position.x + xx, taget.transform.position.y + yy, taget.transform.position.z + zz);
                    transform.rotation = taget.transform.rotation;
                }
            }    
        }      
    }
}

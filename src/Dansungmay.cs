/*
 * Moves a projectile along its local z axis and destroys it after 2 s if nothing stops it. On a
 * die, wall, iron, emty or gunemty trigger it stops, hides child 0, shows child 1 and is destroyed
 * 0.3 s later. An emty hit damages the enemy or, once its head value is used up, removes and
 * scores it and replaces it with an explosion. When no enemies remain in ManaGer, the camera,
 * player and UI singletons end play and the star value is saved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
public class Dansungmay : MonoBehaviour
{
    public GameObject bumenamy;
    /// <summary>
    /// Zeroed on impact so the effect child stays where the hit happened until removal.
    /// </summary>
    private float speed =15;
    private void Start()
    {
        Destroy(gameObject, 2.0f);
    }
    void Update()
    {
        transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "die" || other.gameObject.tag == "wall"|| other.gameObject.tag == "iron")
        {
            speed = 0;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            Destroy(gameObject, 0.3f);
        }
        if (other.gameObject.tag == "emty")
        {
            speed = 0;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            Destroy(gameObject, 0.3f);
            
            // The check runs before subtracting, so an enemy at 10 drops to 5, then 0, and is only
            // destroyed by the third hit.
            if (other.gameObject.GetComponent<Emty>().head>0)
            {
                
                other.gameObject.GetComponent<Emty>().head -= 5;
                other.gameObject.GetComponent<Emty>().GetValueOnslider(5);
            }
            else
            {
                ManaGer.Instance._emtyinsceen.Remove(other.gameObject);
                GameObject bum =Instantiate(bumenamy, other.gameObject.transform.position, transform.rotation);
                // Unity destroys at the end of the frame, so the GetComponent reads below still
                // find the enemy.
                Destroy(other.gameObject);
                Destroy(bum, 2);
                // Both the scene list and ManaGer's remaining count must be zero.
                if (ManaGer.Instance._emtyinsceen.Count == 0 && ManaGer._countemty==0)
                {
                    Camfolow.instance.VibrateCamera();                 
                    Playermuving.Instance._ismuving = false;
                    Playermuving.Instance.ExitMuving();
                    UImanager.Instance.LostMenu(true);
                    // Saved under "starlv" plus UImanager's select value.
                    PlayerPrefs.SetInt("starlv" + UImanager.Instance.select, Playermuving.GetStarlv);
                    PlayerPrefs.Save();
                }
                if (other.gameObject.GetComponent<Emty>().head <= 0)
                {
                    ManaGer.Instance._emtyinsceen.Remove(other.gameObject);
                    if (other.gameObject.GetComponent<Emty>()._haveitem)
                    {
                        ManaGer.Instance.GetRandumItem();
                    }
                    if (Soundmanger._pnensound)
                    {
                        Camera.main.transform.GetChild(3).gameObject.GetComponent<AudioSource>().Play();
                    }                   
                    // Score depends on the clone's prefab name: 100, 200, 300 or 400 times
                    // levelenamy, so Emty_big at level 2 shows 800; other names show none.
                    switch(other.gameObject.name)
                    {
                        case "Emty(Clone)":
                            {
                                Canvatword.Instance.ShowGame(other.transform, 100 * other.gameObject.GetComponent<Emty>().levelenamy);
                                break;
                            }
                        case "Emty_fast(Clone)":
                            {
                                Canvatword.Instance.ShowGame(other.transform, 200* other.gameObject.GetComponent<Emty>().levelenamy);
                                break;
                            }
                        case "Emty_gun(Clone)":
                            {
                                Canvatword.Instance.ShowGame(other.transform, 300* other.gameObject.GetComponent<Emty>().levelenamy);
                                break;
                            }
                        case "Emty_big(Clone)":
                            {
                                Canvatword.Instance.ShowGame(other.transform, 400* other.gameObject.GetComponent<Emty>().levelenamy);
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
        }
        // A gunemty object is destroyed outright, with no damage count.
        if (other.gameObject.tag == "gunemty")
        {
            speed = 0;
            Destroy(other.gameObject);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            Destroy(gameObject, 0.3f);
        }
    }
}

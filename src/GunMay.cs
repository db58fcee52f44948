/*
 * Turns a turret toward its locked target and fires while it has a target and the player's
 * _ismuving flag is true; otherwise its effects, Animator and sound are switched off. The first
 * emty-tagged collider seen in the trigger becomes the target.
 */
using UnityEngine;

public class GunMay : MonoBehaviour
{
    public GameObject bulet;
    public Transform psitionbulet;
    public GameObject nongsung;
    public GameObject hieuung;
    public GameObject hieuungkhoi;
    private Animator amin;
    private float delay;
    private GameObject bulletlock;
    public GameObject bulletsound;
    private void Start()
    {
        amin = GetComponent<Animator>();
    }
    private void Update()
    {
        if (bulletlock != null && Playermuving.Instance._ismuving)
        {
            amin.enabled = true;         
            delay += Time.deltaTime;
            nongsung.transform.Rotate(new Vector3(0, 0, 5));
            // delay accumulates frame time, so a bullet spawns about every 0.1 s, and the flash
            // shows only on firing frames.
            if (delay >= 0.1f)
            {
                delay = 0;
                Instantiate(bulet, psitionbulet.position, psitionbulet.rotation);
                nongsung.transform.Translate(0, 0, 0.1f);
                hieuung.SetActive(true);
            }
            else
            {
                hieuung.SetActive(false);
            }
            if (Soundmanger._pnensound)
            {
                bulletsound.GetComponent<AudioSource>().enabled = true;
            }
            hieuungkhoi.SetActive(true);
            // The direction runs from the target to the turret, so the forward axis turns to point
            // away from it.
            Quaternion rotation = Quaternion.LookRotation(transform.position - bulletlock.transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 10 * Time.deltaTime);
        }
        else
        {
            hieuung.SetActive(false);
            hieuungkhoi.SetActive(false);
            amin.enabled = false;
            bulletsound.GetComponent<AudioSource>().enabled = false;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (bulletlock == null)
        {
            if (other.gameObject.tag == "emty")
            {
                bulletlock = other.gameObject;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Any collider leaving clears the lock, not just the locked one.
        if (bulletlock != null)
        {
            bulletlock = null;
        }
    }
}

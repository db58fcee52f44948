/*
 * Keeps a shared static flag that is false while this 2D trigger overlaps an object tagged wall,
 * iron, water, emty or die, and true otherwise.
 */
using UnityEngine;

public class Checkmuving : MonoBehaviour
{
    public static Checkmuving Instance;
    public static bool _muving;
    private float delay;  
    private void Start()
    {
        Instance = this;
        _muving = true;
    }   
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "wall" || coll.gameObject.tag=="iron" || coll.gameObject.tag=="water" || coll.gameObject.tag =="emty" || coll.gameObject.tag == "die")
        {
            _muving = false;
        }      
    }
    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "wall" || coll.gameObject.tag == "iron" || coll.gameObject.tag == "water" || coll.gameObject.tag == "emty" || coll.gameObject.tag == "die")
        {
            _muving = false;
            delay = 0;
        }
    }
    /// <summary>
    /// Leaving one blocker sets the flag true even if another still overlaps; that one's next stay
    /// callback clears it again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "wall" || coll.gameObject.tag == "iron" || coll.gameObject.tag == "water" || coll.gameObject.tag == "emty" || coll.gameObject.tag == "die")
        {
            _muving = true;
        }
    }
}

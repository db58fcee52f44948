/*
 * Gives pressed UI objects a click effect. GetObject starts a coroutine that plays a sound and
 * shrinks, then regrows, the object, and alow blocks a new effect until the current one ends. The
 * class also stores a style number and opens URLs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UImanagerinput : MonoBehaviour
{

    GameObject instan;
    float child;
    float deta = .015f;
        bool alow;

    // Use this for initialization
    void Start()
    {
        alow = true;
        

    }



    public void GetObject(GameObject _object)
    {
        StartCoroutine(DelayObject(_object));
        instan = _object;


    }
    /// <summary>
    /// Steps 0 to 9 shrink each axis by 0.015, step 10 waits, and steps 11 to 19 grow it back. The
    /// saved scale is restored at the end. A press made during the effect is dropped, not queued.
    /// </summary>
    IEnumerator DelayObject(GameObject make)
    {
        if (alow)
        {
            alow = false;
            if (Soundmanger._pnensound)
            {
       
                Camera.main.gameObject.transform.GetChild(11).gameObject.GetComponent<AudioSource>()
                .Play();
            }

            var scale = make.transform.localScale;

            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForFixedUpdate();
                if (i < 10)
                {
                    make.transform.localScale -= new Vector3(deta, deta, deta);
                }
                if (i > 10)
                {
                    make.transform.localScale += new Vector3(deta, deta, deta);
                }
            }
            make.transform.localScale = scale;

            alow = true;

        }

    }



    public int _valuecheck;
    	public void GetStyle(int style)
    {
        _valuecheck = style;
    }
    void OurtCheck()
    {
        _valuecheck = 0;
    }
    void Update()
    {
        if (instan != null)
        {

        }

    }
    public void OpenRating(string url)
    {
        Application.OpenURL(url);


    }


}

using UnityEngine;

public class Bost : MonoBehaviour
{
    private GameObject con;
    private bool coocon;  
    private bool child;
    /// <summary>
    /// Objects not named "notdie" must have a child, which counter-spins 2 degrees per axis per
    /// frame. Objects with no children spin themselves 1 degree per axis per frame.
    /// </summary>
    private void Start()
    {
        coocon = false;
        if (gameObject.name!="notdie")
        {
            coocon = true;
            con = transform.GetChild(0).gameObject;
        }
        child = false;
        if (transform.GetChildCount()==0)
        {
            child = true;
        }
    }
    private void Update()
    {
        if (child)
        {
            transform.Rotate(new Vector3(1, 1, 1));
        }
        if (coocon)
        {
           con.transform.Rotate(new Vector3(-2, -2, -2));
        }       
    }
}

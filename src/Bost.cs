/*
 * Spins this object by one degree per axis each frame only when it has no children, and turns its
 * first child the opposite way at twice that rate unless the object is named "notdie".
 */
using UnityEngine;

public class Bost : MonoBehaviour
{
    private GameObject con;
    private bool coocon;  
    private bool nochild;
    private void Start()
    {
        coocon = false;
        if (gameObject.name!="notdie")
        {
            coocon = true;
            con = transform.GetChild(0).gameObject;
        }
        nochild = false;
        if (transform.GetChildCount()==0)
        {
            nochild = true;
        }
    }
    private void Update()
    {
        if (nochild)
        {
            transform.Rotate(new Vector3(1, 1, 1));
        }
        if (coocon)
        {
           con.transform.Rotate(new Vector3(-2, -2, -2));
        }       
    }
}

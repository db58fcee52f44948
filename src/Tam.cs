using UnityEngine;

/// <summary>
/// No behaviour in this component.
/// </summary>
public class Tam : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {




    }

    // Update is called once per frame
    void Update()
    {

    }
}

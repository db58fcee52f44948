/*
 * Snaps x and y to a grid every frame, also in edit mode, with a cell as wide as the renderer; z
 * is kept.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EditorGrid : MonoBehaviour {
    float x,y,z;
    float cell_size = 1;
    void Start ()
    {
        cell_size = gameObject.GetComponent<Renderer>().bounds.extents.x * 2;
        x = 0;
        y = 0;
        z = 0;
    }
	void Update () {
        // With cell_size 2 and x 3.4, 1.7 rounds to 2, so x becomes 4.
        x = Mathf.Round(transform.position.x / cell_size) * cell_size;
        y = Mathf.Round(transform.position.y / cell_size) * cell_size;
        z = transform.position.z;
        transform.position = new Vector3(x,y,z);
    }
}

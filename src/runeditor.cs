/*
 * Acts as an edit-mode tile brush: as this object moves, a copy of the selected prefab is placed
 * at the position it just left and parented under parent. Update reduces the four selection flags
 * to one choice and shows its sprite on the brush, and instance gates painting and shows or hides
 * the brush's children.
 */
using UnityEngine;

[ExecuteInEditMode]
public class runeditor : MonoBehaviour
{
    public Transform showtaget;
    public Transform parent;
    public GameObject tree;
    public GameObject iron;
    public GameObject water;
    public GameObject title;
    /// <summary>
    /// Prefab currently being painted; Start selects tree.
    /// </summary>
    private GameObject bettew;
    float x;
    float y;
    float z;
    public bool _tree;
    public bool _iron;
    public bool _water;
    public bool _title;
    public bool instance ;
    /// <summary>
    /// Last recorded brush position, which is where the next tile goes.
    /// </summary>
    private float lastx;
    private float lasty;
    private void Start()
    {
        instance = true;
        bettew = tree;
        lastx = transform.position.x;
        lasty = transform.position.y;
    }
    /// <summary>
    /// A tile is placed only when the position changes on exactly one axis. A diagonal move places
    /// nothing and only moves the last position on.
    /// </summary>
    private void LateUpdate()
    {
        // Moving from (0, 0) to (0, 1) places a tile at (0, 0); moving on to (1, 2) places none.
        if (instance)
        {
            if (transform.position.y > lasty)
            {
                if (transform.position.x == lastx)
                {
                    Create();
                }

            }
            if (transform.position.y < lasty)
            {
                if (transform.position.x == lastx)
                {
                    Create();
                }

            }
            if (transform.position.y == lasty)
            {
                if (transform.position.x > lastx)
                {
                    Create();
                }

            }
            if (transform.position.y == lasty)
            {
                if (transform.position.x < lastx)
                {
                    Create();
                }

            }
            // Updated every frame, whether or not a tile was placed.
            lastx = transform.position.x;
            lasty = transform.position.y;
        } 
    }
    
    private void Getnew()
    {
        // Both the brush and the selected prefab need a SpriteRenderer.
        gameObject.GetComponent<SpriteRenderer>().sprite = bettew.GetComponent<SpriteRenderer>().sprite;
    }
    private void Create()
    {
        GameObject tile= Instantiate(bettew, new Vector2(lastx,lasty), transform.rotation);
        // SetParent keeps the tile's world position.
        tile.transform.SetParent(parent);
        lastx = transform.position.x;
        lasty = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        // The first set flag in the order tree, iron, water, title wins and clears the rest, so
        // setting _water while _tree is still set has no effect.
        if (_tree)
        {
            bettew = tree;
            _iron = false;
            _water = false;
            _title = false;
            Getnew();
        }
        else if (_iron)
        {
            bettew = iron;
            _tree = false;
            _water = false;
            _title = false;
            Getnew();
        }
        else if (_water)
        {
            bettew = water;
            _tree = false;
            _iron = false;
            _title = false;
            Getnew();
        }
        else if (_title)
        {
            bettew = title;
            _tree = false;
            _iron = false;
            _water = false;
            Getnew();
        }
        if (instance)
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(true);
            }
        }
        else
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
        }

    }

   

}

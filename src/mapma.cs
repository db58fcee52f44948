/*
 * Builds a tile grid at startup from the text resource data2, one character per cell, 0.24 units
 * apart, with rows stacked upward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class mapma : MonoBehaviour
{
    private string map ;
    public GameObject Create1;
    public GameObject Create2;
    public GameObject Create3;
    public GameObject Create4;
    public GameObject mmmmap;
    private char[] cells;
    private float x;
    private float y;

    // Start is called before the first frame update
    void Start()
    {
        TextAsset file = Resources.Load("data2") as TextAsset;
        map = file.text;
        cells = map.ToCharArray();
        string cell = string.Empty;
        for (int i = 0; i < cells.Length; i++)
        {
            cell = cells[i].ToString();
            switch (cell)
            {
                case "1":
                    // mmmmap keeps the last prefab chosen, so a character other than 1 to 4,
                    // underscore or newline repeats the previous tile.
                    mmmmap= Create1;
                    break;
                case "2":
                    mmmmap = Create2;
                    break;
                case "3":
                    mmmmap = Create3;
                    break;
                case "4":
                    mmmmap = Create4;
                    break;
                default:
                    break;
            }
            if (cell != "\n")
            {
                Debug.Log("xupongs dongf");
            }
            
            if (cell !="_" && cell != "\n")
            {
                Instantiate(mmmmap, new Vector2(x, y), transform.rotation);
            }
            // x advances on every character and resets on newline, so "1_2\n3" places tiles at (0,
            // 0), (0.48, 0) and (0, 0.24).
            x += 0.24f;
            if (cell== "\n")
            {
                x = 0;
                y += 0.24f;
            }
        }   
    }
}

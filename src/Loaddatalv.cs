using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The enemies of a level, by type: countemty1 to countemty4 hold the levels of the enemies of
/// types 1 to 4, read from the text asset "datalv" + level: one line a type, levels separated by
/// commas, 20 enemies at most.
/// </summary>
public class Loaddatalv : MonoBehaviour
{
	public static Loaddatalv Instance;
	public List<int> countemty1 = new List<int> ();
	public List<int> countemty2 = new List<int> ();
	public List<int> countemty3 = new List<int> ();
	public List<int> countemty4 = new List<int> ();

	void Awake ()
	{
		Instance = this;
	}

	public void Loaddata (int lv)
	{
		List<int>[] lists = { countemty1, countemty2, countemty3, countemty4 };
		string[] lines = Resources.Load<TextAsset> ("datalv" + lv).text.Split ('\n');
		int count = 0;
		for (int i = 0; i < lists.Length; i++) {
			lists [i].Clear ();
			if (i >= lines.Length) {
				continue;
			}
			foreach (string value in lines [i].Trim ().Split (',')) {
				if (value.Trim () != "" && count < 20) {
					lists [i].Add (int.Parse (value.Trim ()));
					count++;
				}
			}
		}
	}
}

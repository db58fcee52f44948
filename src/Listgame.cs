/// <summary>
/// One game of the promotion list.
/// </summary>
public class Listgame
{
	public string Name, Link, Linkimg;

	public Listgame (string name, string link, string icon)
	{
		Name = name;
		Link = link;
		Linkimg = icon;
	}
}

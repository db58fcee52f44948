using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the example's scene as the program does, and the few moves the tests repeat.</summary>
static class Play
{
	/// <summary>Nothing listens here, so the promotion's probe fails at once.</summary>
	public const string Closed = "http://127.0.0.1:9/";

	public static Scene Menu (string check = Closed, string list = Closed)
	{
		Host.Reset (1);
		Scene s = Scene.Game (check, list);
		Host.Frame ();
		return s;
	}
	/// <summary>Level lv started from its button; spawns is false to keep the map empty of enemies.</summary>
	public static Scene Level (int lv = 1, bool spawns = true)
	{
		Scene s = Menu ();
		Do (s, "level " + lv);
		if (!spawns) {
			s.managerScript._delayforcreateemty = 1e6f;
		}
		return s;
	}
	public static void Do (Scene s, string command)
	{
		Assert.Null (Program.Command (s, command.Split (' ')));
	}
	public static void Seconds (float t)
	{
		Host.Frames ((int)Math.Round (t / Host.Step));
	}
	/// <summary>The first enemy of the wave, once live; no more come, and it stands still where put.</summary>
	public static Emty Enemy (Scene s, float x, float z)
	{
		while (s.managerScript._emtyinsceen.Count == 0 || !s.managerScript._emtyinsceen [0].activeSelf) {
			Host.Frame ();
		}
		s.managerScript._delayforcreateemty = 1e6f;
		ManaGer._itemFreeze = true;
		GameObject e = s.managerScript._emtyinsceen [0];
		e.transform.position = new Vector3 (x, 0.12f, z);
		Host.Frame ();
		return e.GetComponent<Emty> ();
	}
	public static int Count (string name)
	{
		return Host.Scene.Count (g => g.name == name);
	}
	public static GameObject Named (string name)
	{
		return Host.Scene.FirstOrDefault (g => g.name == name);
	}
	/// <summary>An enemy shell flying at the player from ahead of it.</summary>
	public static void ShellAtPlayer (Scene s)
	{
		GameObject bull = s.managerScript.emty1.GetComponent<Emty> ()._bull;
		Vector3 p = s.player.transform.position;
		UnityEngine.Object.Instantiate (bull, new Vector3 (p.x, p.y, p.z + 0.8f), Quaternion.Euler (0, 180, 0));
	}
	/// <summary>What the action prints.</summary>
	public static string Output (Action action)
	{
		TextWriter before = Console.Out;
		StringWriter o = new StringWriter ();
		Console.SetOut (o);
		try {
			action ();
		} finally {
			Console.SetOut (before);
		}
		return o.ToString ();
	}
}

/// <summary>The promotion's server on 127.0.0.1: the probe, a list of two games and their icons.</summary>
sealed class Promo : IDisposable
{
	readonly System.Net.HttpListener listener = new System.Net.HttpListener ();
	public readonly string Url;
	public readonly System.Collections.Concurrent.ConcurrentBag<string> Asked = new System.Collections.Concurrent.ConcurrentBag<string> ();

	public Promo ()
	{
		var probe = new System.Net.Sockets.TcpListener (System.Net.IPAddress.Loopback, 0);
		probe.Start ();
		Url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop ();
		listener.Prefixes.Add (Url);
		listener.Start ();
		new System.Threading.Thread (Serve) { IsBackground = true }.Start ();
	}
	void Serve ()
	{
		string games = "{\"amount\":{\"number\":2},\"moregame\":{\"1\":{\"name\":\"Alpha\",\"link\":\"link-Alpha\",\"icon\":\"" + Url + "icon-Alpha\"},"
			+ "\"2\":{\"name\":\"Beta\",\"link\":\"link-Beta\",\"icon\":\"" + Url + "icon-Beta\"}}}";
		try {
			while (true) {
				var context = listener.GetContext ();
				string path = context.Request.Url.AbsolutePath.TrimStart ('/');
				Asked.Add (path);
				byte[] body = System.Text.Encoding.UTF8.GetBytes (path == "moregame.txt" ? games : "ok");
				context.Response.OutputStream.Write (body, 0, body.Length);
				context.Response.Close ();
			}
		} catch (Exception) {
		}
	}
	public void Dispose ()
	{
		listener.Close ();
	}
}

using UnityEngine;

/// <summary>
/// Holds the sound switch that the scripts check before playing a sound.
/// </summary>
public class Soundmanger : MonoBehaviour
{
	public static bool _pnensound = true;
}

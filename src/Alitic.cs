/*
 * Starts Android Google Analytics tracking with the inspector-set tracker ID, sends one screen
 * view, and shows a Google Plus button anchored top-left. The static instance lets other code call
 * UpHide to hide that button later.
 */
using UnityEngine;
using SA.Common.Models;

public class Alitic : MonoBehaviour
{
    AN_PlusButton PlusButton;

    public static Alitic instance;

    public string idalanitic;

    void Start ()
    {
        instance = this;

        AndroidGoogleAnalytics.instance.StartTracking ();
        AndroidGoogleAnalytics.instance.SetTrackerID (idalanitic);

        AndroidGoogleAnalytics.instance.SendView ("Mở gane");

        PlusButton = new AN_PlusButton ("https://play.google.com/store/apps/details?id=com.example.tankgame", AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
        PlusButton.SetGravity (TextAnchor.UpperLeft);
        PlusButton.Show ();
        PlusButton.ButtonClicked += ButtonClicked;
    }

    void ButtonClicked ()
    {
        Debug.Log ("đã clic");
    }

    /// <summary>
    /// PlusButton is only created in Start, so this must not run before Start.
    /// </summary>
    public void UpHide ()
    {
        PlusButton.Hide ();
    }
}

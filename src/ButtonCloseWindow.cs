/*
 * Closes its parent window on click, first logging a declined rating when the window's name
 * contains PopupRateMe.
 */
using UnityEngine;

public class ButtonCloseWindow : MonoBehaviour
{
    public GameObject parentWindow;

    void OnClick()
    {
        if (parentWindow.name.Contains("PopupRateMe")) {
            GoogleAnalytics.instance.LogEvent("Rate Screen", "No");
        }

        Destroy(parentWindow);
    }
}

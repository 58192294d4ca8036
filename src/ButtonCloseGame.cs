/*
 * On click, records the quit choice with GoogleAnalytics and then quits the application.
 */
using UnityEngine;

public class ButtonCloseGame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    void OnClick()
    {
        GoogleAnalytics.instance.LogEvent("Backpage button click", "Yes (Quit)");
        Application.Quit();
    }
}

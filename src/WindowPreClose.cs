/*
 * While the pre-close window is open, Escape or Z resumes play just as its Next button does. It
 * logs the choice, destroys the window, clears pre-close, sets guiCheck and restores time scale 1.
 */
using UnityEngine;

public class WindowPreClose : Window
{
    public GameObject parentWindow;
    public void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Z))
        {
            GoogleAnalytics.instance.LogEvent("Backpage button click", "No (Resume)");
            Destroy(parentWindow);
            Singleton<GameManager>.Instance.setPreClose(false);
            Singleton<GameManager>.Instance.guiCheck = true;
            Time.timeScale = 1;

        }
    }
}

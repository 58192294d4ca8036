/*
 * Opens the next window on click, except inside the pre-close window, where it resumes play by
 * destroying that window, clearing pre-close and restoring time scale 1. Either way,
 * GameManager.guiCheck is set true afterwards.
 */
using UnityEngine;

public class ButtonNext : MonoBehaviour
{
    public GameObject parentWindow;
    public GameObject nextWindow;

    void OnClick()
    {

        if (parentWindow.name.Contains("WindowPreClose"))
        {
            GoogleAnalytics.instance.LogEvent("Backpage button click", "No (Resume)");
            Destroy(parentWindow);
            Singleton<GameManager>.Instance.setPreClose(false);
            Time.timeScale = 1;
        }
        else
        {
            Instantiate(nextWindow);
            Destroy(parentWindow);
        }

        Singleton<GameManager>.Instance.guiCheck = true;
    }
}

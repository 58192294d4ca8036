/*
 * Toggles pause by setting Time.timeScale to 0 or 1 and swapping which of the pause and play
 * buttons is visible.
 */
using UnityEngine;

public class ButtonPause : MonoBehaviour
{
    public GameObject pause;
    public GameObject play;
    private bool paused;
    // Use this for initialization
    void Start()
    {
        // Reading the current time scale makes the buttons match a game that was already paused
        // before this object loaded.
        if (Time.timeScale == 0)
        {
            pause.SetActive(false);
            paused = true;
        }
        else
        {
            play.SetActive(false);
            paused = false;
        }
    }

    public void Pause()
    {
        // The paused flag makes repeated calls to Pause or Play do nothing.
        if (!paused)
        {
            pause.SetActive(false);
            play.SetActive(true);
            paused = true;
            Time.timeScale = 0;
        }
    }

    public void Play()
    {
        if (paused)
        {
            pause.SetActive(true);
            play.SetActive(false);
            paused = false;
            Time.timeScale = 1;
        }
    }
}

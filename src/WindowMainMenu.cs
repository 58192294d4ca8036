using UnityEngine;

public class WindowMainMenu : Window
{
    public GameObject mainMenuObject;

    // Use this for initialization
    void Start()
    {
        // Logs a main menu screen view each time this window is created.
        GoogleAnalytics.instance.LogScreen("Main Menu");
    }


    // Update is called once per frame
    void Update()
    {

    }
    

}

/*
 * Acts as a two-step rate button. While requireConfirm is set, the first click swaps the prompt
 * sprites and clears the flag. The next click logs the choice, opens the store page and destroys
 * the parent window if one is set.
 */
using UnityEngine;

public class ButtonRateMe : MonoBehaviour
{

    public GameObject parentWindow;
    public UISprite spriteTextOne;
    public UISprite spriteTextTwo;
    public bool requireConfirm = true;

    // Use this for initialization
    void Start()
    {

        // The sprites are toggled only when both are assigned; without them, the confirm click
        // changes nothing visible.
        if (spriteTextOne != null && spriteTextTwo != null)
        {
            spriteTextOne.gameObject.SetActive(true);
            spriteTextTwo.gameObject.SetActive(false);
        }

    }

    void OnClick()
    {

        if (requireConfirm == false)
        {

            // Whether both sprites are assigned picks the analytics label, which separates the
            // rate popup from the back-page rate button.
            if (spriteTextOne != null && spriteTextTwo != null)
            {
                GoogleAnalytics.instance.LogEvent("Rate Screen", "Yes");
            }
            else
            {
                GoogleAnalytics.instance.LogEvent("Backpage button click", "Rate (Open store)");
            }

            string url = "market://details?id=com.valratro.RCMonsterTruckSimulator3D";
            Application.OpenURL(url);

            if (null != parentWindow)
            {
                Destroy(parentWindow);
            }
        }
        else
        {
            requireConfirm = false;
            if (spriteTextOne != null && spriteTextTwo != null)
            {
                spriteTextOne.gameObject.SetActive(false);
                spriteTextTwo.gameObject.SetActive(true);
            }
        }
    }
}

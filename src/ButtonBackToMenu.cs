/*
 * Hands a request to return to the menu to the GameManager singleton.
 */
using UnityEngine;

public class ButtonBackToMenu : MonoBehaviour
{
    public void BackToMenu()
    {
        Singleton<GameManager>.Instance.BackToMenu();

    }

    
}

using UnityEngine;

public class ButtonNextLevel : MonoBehaviour
{
    /// <summary>
    /// Loads currentLevelIndex as is while it is below 20; from 20 on, returns to the main menu.
    /// </summary>
    void OnClick()
    {
        // Check game complete
        if (Singleton<GameManager>.Instance.currentLevelIndex < Constants.LEVEL_COUNT)
        {
            Singleton<GameManager>.Instance.LoadLevel(Singleton<GameManager>.Instance.currentLevelIndex);
        }
        else
        {
            // All complete so return to main menu
            Singleton<GameManager>.Instance.BackToMenu();
        }
    }
}

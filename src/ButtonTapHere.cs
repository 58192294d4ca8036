/*
 * On click, asks GameManager to load level 1, then destroys the window holding this button.
 */
using UnityEngine;

public class ButtonTapHere : MonoBehaviour
{
    public GameObject parentWindow;

    // Use this for initialization
    void Start()
    {

    }
    void OnClick()
    {
        Singleton<GameManager>.Instance.LoadLevel(1);
        Destroy(parentWindow);

    }
}

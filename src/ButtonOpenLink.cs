/*
 * Opens the URL set in the inspector field when clicked.
 */
using UnityEngine;

public class ButtonOpenLink : MonoBehaviour
{
    public string link;

    void OnClick()
    {
        Application.OpenURL(link);
    }
}

/*
 * Click handler that opens the previous window from its prefab and destroys the current one.
 */
using UnityEngine;

public class ButtonBack : MonoBehaviour
{
    public GameObject parentWindow;
    public GameObject backWindow;

    void OnClick()
    {
        Instantiate(backWindow);
        Destroy(parentWindow);
    }
    void Update()
    {
    }
}

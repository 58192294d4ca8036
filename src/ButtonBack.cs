using UnityEngine;

public class ButtonBack : MonoBehaviour
{
    public GameObject parentWindow;
    public GameObject backWindow;

    void OnClick()
    {
        // Opens the previous window before destroying this one; the new instance is not kept.
        GameObject go = Instantiate(backWindow) as GameObject;
        Destroy(parentWindow);
    }
    void Update()
    {
    }
}

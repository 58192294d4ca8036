using UnityEngine;

public class hideGui : MonoBehaviour {

	public GameObject mainWindow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		// H hides and U shows the main window.
		if(Input.GetKeyDown(KeyCode.H))
		{
			mainWindow.SetActive(false);
		}

		if(Input.GetKeyDown(KeyCode.U))
		{
			mainWindow.SetActive(true);
		}

	
	}
}

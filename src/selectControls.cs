using UnityEngine;

public class selectControls : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public static int control = 0;

	public void changeControls ()
	{
		// Cycles 0, 1, 2, 0. It is static, so every instance shares one value.
		control++;
		if (control > 2)
			control = 0;
	}
}

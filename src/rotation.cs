using UnityEngine;

public class rotation : MonoBehaviour {

	public int speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns about the Y axis at speed degrees per second, whatever the frame rate.
		transform.Rotate (new Vector3 (0, 1 , 0) * Time.deltaTime * speed);
	}
}

/*
 * Finds the GameManager object once in Awake, then calls showBanner every frame while Window is
 * active and hideBanner when this component is disabled.
 */
using UnityEngine;

public class windowControlBannerScript : MonoBehaviour {

	private GameObject go;
	private GameManager gm;
	public GameObject Window;


	// Use this for initialization
	void Awake () 
	{
		go = GameObject.Find("GameManager");
		gm = go.GetComponent<GameManager>();
	}

	void Update()
	{
		if (Window.activeSelf) 
		{
			gm.showBanner ();
		}

	}
	void OnDisable()
	{
		gm.hideBanner ();
	}
}

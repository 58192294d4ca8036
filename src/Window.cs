/*
 * Base for UI windows that, on Awake, moves the window under the UIROOT-tagged object at the world
 * origin and restores the local scale that reparenting alters.
 */
using UnityEngine;

public class Window : MonoBehaviour 
{
	void Awake()
	{
		Vector3 v = transform.localScale;
		transform.parent = GameObject.FindGameObjectWithTag ("UIROOT").transform;
		transform.position = Vector3.zero;
		transform.localScale = v;
	}
}

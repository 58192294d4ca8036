/*
 * Serializable holder for the main menu and pre-close window prefabs, editable in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class Prefabs {  
    public GameObject windowMainMenu;
    public GameObject windowPreClose;    
}

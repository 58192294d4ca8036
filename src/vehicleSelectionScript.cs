/*
 * Spawns the chosen vehicle and its canvas, shows a banner through GameManager and handles running
 * out of fuel. BikeFuel on the vehicle sets the static bikeFuel flag. Update then removes the
 * vehicle and canvas, opens the fuel window and schedules an interstitial after 1 second and a
 * 3-second countdown before the continue button appears. bikeFuelButtonContinue spawns both again,
 * and the new BikeFuel picks up the kilometers already saved.
 */
using UnityEngine;
using System.Collections;

public class vehicleSelectionScript : MonoBehaviour {

    [HideInInspector]
    public static bool bikeFuel = false;
    public GameObject bikeFuelWindow;
    public GameObject bikeFuelContinuButton;
    public GameObject bikeFuelText;
    public GameObject RCC_ConvasPrefab;
    public GameObject bannerFuelWindow;
    public Transform vehiclePosition;
    public GameObject[] vehiclesPrefab;

    int vehicleIndex;
    private int tempCurrentVehicle;
    string vehicleName = string.Empty;
    private GameObject go;
    GameManager gm;

    GameObject findVehicle, findGUI_Convas;
    // Use this for initialization
    void Start () {

        // Indexes 0 to 3 map to the names Unity gives spawned copies, which is the prefab name
        // plus (Clone); Update finds the vehicle again by that name.
        tempCurrentVehicle = PlayerInfo.currentVehicle;

        if (tempCurrentVehicle == 0)
        {
            vehicleName = "VEHICLE-1(Clone)";
        }
        else if (tempCurrentVehicle == 1)
        {
            vehicleName = "VEHICLE-2(Clone)";
        }
        else if (tempCurrentVehicle == 2)
        {
            vehicleName = "VEHICLE-3(Clone)";
        }
        else if (tempCurrentVehicle == 3)
        {
            vehicleName = "VEHICLE-4(Clone)";
        }


        Instantiate(RCC_ConvasPrefab, RCC_ConvasPrefab.transform.position, Quaternion.identity);
        Instantiate(vehiclesPrefab[tempCurrentVehicle], vehiclePosition.position, vehiclePosition.rotation);

        bannerFuelWindow.SetActive(false);

        go = GameObject.Find("GameManager");
        gm = go.GetComponent<GameManager>();

        gm.bannerPending = true;
        gm.showBanner();

        gm.fuelGUI = true;
        
    }
	
	// Update is called once per frame
	void Update () {
        // The lookup repeats each frame until it succeeds, so it also catches copies spawned by
        // bikeFuelButtonContinue after the old ones were destroyed.
        if (findVehicle == null)
        {
            findVehicle = GameObject.Find(vehicleName);
        }

        if (findGUI_Convas == null)
        {
            findGUI_Convas = GameObject.Find("RCCCanvas(Clone)");
        }

        if (bikeFuel)
        {
            gm.fuelGUI = false;
            // Clearing the flag at once makes this branch run a single time for each empty tank.
            bikeFuel = false;
            bikeFuelWindow.SetActive(true);
            bannerFuelWindow.SetActive(true);

            // Destroying the vehicle also runs BikeFuel.OnDestroy, which saves PlayerInfo.
            DestroyImmediate(findVehicle);
            DestroyImmediate(findGUI_Convas);

            StartCoroutine(waitForRefuel(3f));
            StartCoroutine(showInterstitial(1f));
            
        }

    }

    IEnumerator showInterstitial(float delay)
    {
        yield return new WaitForSeconds(delay);
        gm.interStitialCheck = true;
        gm.showInterstitial();

    }
    IEnumerator waitForRefuel(float seconds)
    {
        bikeFuelContinuButton.SetActive(false);
        bikeFuelText.SetActive(true);
        yield return new WaitForSeconds(seconds);
        bikeFuelText.SetActive(false);
        bikeFuelContinuButton.SetActive(true);

    }

    public void bikeFuelButtonContinue()
    {
        bikeFuelWindow.SetActive(false);
        bannerFuelWindow.SetActive(false);
        Instantiate(RCC_ConvasPrefab, RCC_ConvasPrefab.transform.position, Quaternion.identity);
        Instantiate(vehiclesPrefab[tempCurrentVehicle], vehiclePosition.position, vehiclePosition.rotation);

        gm.fuelGUI = true;
    }
    void OnDestroy()
    {
        gm.hideBanner();
    }
}

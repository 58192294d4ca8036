/*
 * Runs on the player's vehicle. It adds distance driven to the saved kilometer total, shows that
 * total in the DistanceTravelledText label and raises the unlocked-vehicle count at distance
 * thresholds. It also drains a fuel bar while the vehicle moves. When the bar empties, it refills
 * to 100 and sets vehicleSelectionScript.bikeFuel, which that script polls in order to remove the
 * vehicle.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeFuel : MonoBehaviour
{
    public Texture2D shiftGUI;
    public Texture2D barShiftGUI;
    private float powerShift = 100;
    private RCCCarControllerV2 bikeScript;
    private int gearst;
    private GameObject vehicleSelection;
    private vehicleSelectionScript script;
    private float distanceTravelled;
    private float savedDistance;
    private Vector3 lastPosition;
    private GameObject findKilometerText;
    private Text kilometersText;

   

    // Use this for initialization
    void Start()
    {
        // Distance from earlier sessions or earlier spawns is the base, and this spawn's driving
        // is added on top of it.
        savedDistance = PlayerInfo.kilometers;
        bikeScript = GetComponent<RCCCarControllerV2>();
        vehicleSelection = GameObject.Find("vehicleSelectionScript");
        script = vehicleSelection.GetComponent<vehicleSelectionScript>();

        lastPosition = transform.position;
    }
 
    void Update()
    {
        distanceTravelled += Vector3.Distance(transform.position, lastPosition);
        lastPosition = transform.position;

        // Metres become kilometres and are added to the base, e.g. 2500 m driven on a 3 km base
        // gives 5.5.
        float temp_kilometeres = distanceTravelled / 1000 + savedDistance;
        PlayerInfo.kilometers = temp_kilometeres;

        // The label is looked up by name until it is found, so it can appear after this component
        // starts.
        if (findKilometerText == null)
        {
            findKilometerText = GameObject.Find("DistanceTravelledText");
            if (findKilometerText)
                kilometersText = findKilometerText.GetComponent<Text>();
        }

        

        if (kilometersText)
        {
            kilometersText.text = temp_kilometeres.ToString("F2") + "  KM";
        }

        // The checks run in rising order, so the last threshold met wins; below 10 km the count is
        // left untouched.
        if (temp_kilometeres >= 10)
            PlayerInfo.unlockedVehicles = 1;
        

        if (temp_kilometeres >= 15)
            PlayerInfo.unlockedVehicles = 2;

        if (temp_kilometeres >= 20)
            PlayerInfo.unlockedVehicles = 3;
       

        if (bikeScript.speed > 1)
        {
            if (powerShift > 0)
            {
                // Fuel drops by one unit per second while speed is above 1, so a full bar of 100
                // lasts about 100 seconds of driving.
                powerShift -= Time.deltaTime;
                if (powerShift % 2 == 0)
                {
                    powerShift -= 2;
                }
            }

        }

        if (powerShift < 1)
        {
            powerShift = 100;
            vehicleSelectionScript.bikeFuel = true;

        }
    }

    void OnDestroy()
    {
        PlayerInfo.SaveValues();
    }
    void OnGUI()
    {
        GUI.DrawTexture(new Rect(Screen.width - 350, Screen.height - 70, 148, 50), shiftGUI);
        // The bar's width in pixels equals the fuel left, shrinking from 100.
        GUI.DrawTexture(new Rect(Screen.width - 314, Screen.height - 49, powerShift, 25), barShiftGUI);
        
    }

}

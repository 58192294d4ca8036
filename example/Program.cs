// The example does the engine's part: it builds what the game's scenes hold (blank textures stand
// for the art), starts the game in MainMenu and plays it from commands typed one a line.
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    public const float Frame = 0.02f;
    static GameObject windowMainMenu, windowPreClose, canvas, sparks;
    static GameObject[] vehicles, displayVehicles;

    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        return go;
    }

    public static void Start()
    {
        windowMainMenu = Engine.Prefab("WindowMainMenu");
        GameObject popup = Engine.Prefab("PopupRateMe");
        windowPreClose = Engine.Prefab("WindowPreClose");

        windowMainMenu.AddComponent<WindowMainMenu>();
        Make("ButtonTapHere", windowMainMenu).AddComponent<ButtonTapHere>().parentWindow = windowMainMenu;
        var sound = Make("ButtonSound", windowMainMenu).AddComponent<ButtonSound>();
        sound.SoundOn = Make("SoundOn", sound.gameObject);
        sound.SoundOff = Make("SoundOff", sound.gameObject);
        Make("ButtonOpenLink", windowMainMenu).AddComponent<ButtonOpenLink>().link = "https://example.com/more-games";
        var rateUs = Make("ButtonRateUs", windowMainMenu).AddComponent<ButtonNext>();
        rateUs.parentWindow = windowMainMenu;
        rateUs.nextWindow = popup;

        popup.AddComponent<Window>();
        var rateMe = Make("ButtonRateMe", popup).AddComponent<ButtonRateMe>();
        rateMe.parentWindow = popup;
        rateMe.spriteTextOne = Make("TextRateUs", rateMe.gameObject).AddComponent<UISprite>();
        rateMe.spriteTextTwo = Make("TextThankYou", rateMe.gameObject).AddComponent<UISprite>();
        Make("ButtonCloseWindow", popup).AddComponent<ButtonCloseWindow>().parentWindow = popup;
        var back = Make("ButtonBack", popup).AddComponent<ButtonBack>();
        back.parentWindow = popup;
        back.backWindow = windowMainMenu;

        windowPreClose.AddComponent<WindowPreClose>().parentWindow = windowPreClose;
        Make("ButtonYes", windowPreClose).AddComponent<ButtonCloseGame>();
        Make("ButtonNo", windowPreClose).AddComponent<ButtonNext>().parentWindow = windowPreClose;
        Make("ButtonRate", windowPreClose).AddComponent<ButtonRateMe>();

        sparks = Engine.Prefab("Sparks");
        sparks.AddComponent<ParticleSystem>().duration = 2;

        canvas = Engine.Prefab("RCCCanvas");
        Make("DistanceTravelledText", canvas).AddComponent<Text>();

        vehicles = new GameObject[4];
        displayVehicles = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            vehicles[i] = Engine.Prefab("VEHICLE-" + (i + 1));
            vehicles[i].AddComponent<RCCCarControllerV2>();
            var fuel = vehicles[i].AddComponent<BikeFuel>();
            fuel.shiftGUI = new Texture2D { name = "FuelFrame" };
            fuel.barShiftGUI = new Texture2D { name = "FuelBar" };
            var camera = Make("Camera", vehicles[i]);
            camera.transform.localPosition = new Vector3(0, 5, -10);
            camera.AddComponent<CameraFollow>().Target = vehicles[i].transform;

            displayVehicles[i] = Engine.Prefab("VEHICLE-" + (i + 1));
            displayVehicles[i].AddComponent<rotation>().speed = 30;
        }

        Engine.fillScene = Fill;
        Application.LoadLevel(Constants.LEVEL_MAIN_MENU);
        Settle();
    }

    static void Fill(string scene)
    {
        Make("UIROOT").tag = "UIROOT";
        Make("Music").AddComponent<AudioSource>();
        if (scene == Constants.LEVEL_MAIN_MENU)
        {
            if (!GameObject.Find("GameManager"))
            {
                Make("GameManager").AddComponent<GameManager>().prefabs = new Prefabs { windowMainMenu = windowMainMenu, windowPreClose = windowPreClose };
            }
            var garage = Make("Garage").AddComponent<carSelectionScript>();
            garage.vehiclePosition = Make("VehiclePosition", garage.gameObject);
            garage.messageText = Make("MessageText", garage.gameObject).AddComponent<Text>();
            garage.lockIcons = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                garage.lockIcons[i] = Make("Lock" + (i + 1), garage.gameObject);
            }
            garage.vehiclesPrefab = displayVehicles;
            Object.Instantiate(displayVehicles[PlayerInfo.currentVehicle], Vector3.zero, Quaternion.identity);
            return;
        }

        var hud = Make("HUD");
        var pause = Make("ButtonPause", hud).AddComponent<ButtonPause>();
        pause.pause = Make("Pause", pause.gameObject);
        pause.play = Make("Play", pause.gameObject);
        Make("ButtonNextLevel", hud).AddComponent<ButtonNextLevel>();
        Make("ButtonBackToMenu", hud).AddComponent<ButtonBackToMenu>();
        Make("ButtonControls", hud).AddComponent<selectControls>();
        Make("HideGui").AddComponent<hideGui>().mainWindow = hud;

        var selection = Make("vehicleSelectionScript").AddComponent<vehicleSelectionScript>();
        var fuelWindow = Make("FuelWindow", selection.gameObject);
        selection.bikeFuelWindow = fuelWindow;
        selection.bikeFuelContinuButton = Make("ButtonContinue", fuelWindow);
        selection.bikeFuelText = Make("FuelText", fuelWindow);
        selection.bikeFuelText.AddComponent<Text>().text = "Refuelling...";
        fuelWindow.SetActive(false);
        selection.bannerFuelWindow = Make("BannerWindow", selection.gameObject);
        selection.bannerFuelWindow.AddComponent<windowControlBannerScript>().Window = selection.bannerFuelWindow;
        selection.RCC_ConvasPrefab = canvas;
        selection.vehiclePosition = Make("VehiclePosition").transform;
        selection.vehiclesPrefab = vehicles;

        var aiCar = Make("AICar");
        var wheelCollider = Make("WheelCollider", aiCar).AddComponent<WheelCollider>();
        wheelCollider.transform.localPosition = new Vector3(0, 0.5f, 0);
        wheelCollider.rpm = 120;
        wheelCollider.radius = 0.4f;
        wheelCollider.suspensionDistance = 0.2f;
        Make("Wheel", aiCar).AddComponent<AIWheelScript>().myWheelCollider = wheelCollider;
        aiCar.transform.position = new Vector3(10, 0, 0);
        var path = Make("AIPath").AddComponent<AIPathScript>();
        for (int i = 0; i < 3; i++)
        {
            Make("Waypoint" + (i + 1), path.gameObject).transform.localPosition = new Vector3(10 * i, 0, 20 * (i % 2));
        }
    }

    // A load ends its frame; the next frames start the scene and what it spawns.
    static void Settle() => Frames(3 * Frame);

    static void Frames(float seconds, Action beforeEach = null)
    {
        int count = (int)MathF.Round(seconds / Frame);
        for (int i = 0; i < count; i++)
        {
            beforeEach?.Invoke();
            Engine.Step(Frame);
        }
    }

    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(words[1], true));
                Settle();
                break;
            case "click":
                Target(words[1]).SendMessage(words.Length > 2 ? words[2] : "OnClick");
                Settle();
                break;
            case "effect":
                // No script plays an effect: this plays the two-second sparks on the object.
                GameObject target = Target(words[1]);
                Console.WriteLine("Sparks for " + EffectManager.PlayEffect(sparks, target) + " s, playing: " + EffectManager.IsEffectPlaying(sparks, target));
                break;
            case "drive":
                // The car physics' part: the player's vehicle moves forward frame by frame.
                var car = (RCCCarControllerV2)Object.FindObjectOfType(typeof(RCCCarControllerV2));
                if (!car) throw new ArgumentException("no vehicle to drive");
                float seconds = float.Parse(words[2]);
                float step = float.Parse(words[1]) * Frame / seconds;
                Frames(seconds, () =>
                {
                    if (car) car.transform.position += new Vector3(0, 0, step);
                });
                break;
            case "wait":
                Frames(float.Parse(words[1]));
                break;
            case "show":
                Engine.Roots().ForEach(root => Show(root.transform, ""));
                GUI.drawn.ForEach(line => Console.WriteLine("GUI: " + line));
                Gizmos.drawn.ForEach(line => Console.WriteLine("Gizmos: " + line));
                break;
            default:
                Console.WriteLine("commands: key NAME | click OBJECT [METHOD] | drive UNITS SECONDS | wait SECONDS | effect OBJECT | show");
                break;
        }
    }

    static GameObject Target(string name)
    {
        GameObject target = GameObject.Find(name);
        if (!target) throw new ArgumentException("no active object " + name);
        return target;
    }

    static void Show(Transform t, string indent)
    {
        Text text = t.GetComponent<Text>();
        Console.WriteLine(indent + t.gameObject.name + " at " + t.position
            + (t.localEulerAngles.Equals(Vector3.zero) ? "" : " turned " + t.localEulerAngles) + (text ? " \"" + text.text + "\"" : ""));
        foreach (Transform child in t)
        {
            if (child.gameObject.activeSelf) Show(child, indent + "  ");
        }
    }

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}

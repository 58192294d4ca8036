using UnityEngine;

/// <summary>
/// The player's progress; GameManager reads it back from PlayerPrefs when it starts.
/// </summary>
public static class PlayerInfo
{
    public static float kilometers;
    public static int unlockedVehicles;
    public static int currentVehicle;
    public static int totalVehicles = 4;

    public static void SaveValues()
    {
        PlayerPrefs.SetFloat("kilometers", kilometers);
        PlayerPrefs.SetInt("unlockedVehicles", unlockedVehicles);
        PlayerPrefs.SetInt("currentVehicle", currentVehicle);
        PlayerPrefs.SetFloat("soundVolume", Singleton<GameManager>.Instance.soundVolume);
        PlayerPrefs.Save();
    }
}

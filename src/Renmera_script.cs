using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

/// <summary>
/// Shared helpers of the game. The scene's instance holds the loader and message objects that the
/// static calls switch on and off.
/// </summary>
public class Renmera_script : MonoBehaviour
{
    public enum LEVELS
    {
        HOME,
        EVENT
    }

    // Build settings: a test build unless IS_PRODUCTION is set.
    public static bool IS_PRODUCTION = false;
    public static bool MG_APP_IS_SANDBOX = false;

    private static Renmera_script _instance;

    public GameObject Loader;
    public GameObject Message;
    public Text TxtMessage;

    void Awake()
    {
        _instance = this;
    }

    public static bool IsProduction()
    {
        return IS_PRODUCTION;
    }

    public static void ShowLoader(bool show)
    {
        ActivateGO(_instance.Loader, show);
    }

    public static void ShowMessage(string key)
    {
        _instance.TxtMessage.text = Language.GetText(key);
        ActivateGO(_instance.Message, true);
    }

    public static void ActivateGO(GameObject go, bool active)
    {
        go.SetActive(active);
    }

    /// <summary>
    /// "43" for 4:3, "12" for 2:1, "200" for taller than 2:1, else "169".
    /// </summary>
    public static string GetAspectRatio()
    {
        float ratio = (float)Math.Max(Screen.width, Screen.height) / Math.Min(Screen.width, Screen.height);
        if (ratio < 1.5f)
            return "43";
        if (ratio < 1.95f)
            return "169";
        if (ratio <= 2.01f)
            return "12";
        return "200";
    }

    /// <summary>
    /// Seconds left as hh:mm:ss; nothing left reads 00:00:00.
    /// </summary>
    public static string GetNiceTime(float seconds)
    {
        TimeSpan time = TimeSpan.FromSeconds(Math.Max(0f, Math.Ceiling(seconds)));
        return string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
    }

    public static string GetDaysFromHours(int hours)
    {
        return (hours / 24f).ToString("0.#", CultureInfo.InvariantCulture);
    }
}

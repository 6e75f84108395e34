using UnityEngine;

/// <summary>
/// Holds the player data and what is being played: the scene, the event level and the screen's
/// aspect ratio code.
/// </summary>
public class MainController : MonoBehaviour
{
    public static MainController instance;

    public bool DEBUGLOG;
    public PlayerData PData;
    public int levelID;
    public Renmera_script.LEVELS currentScene;
    public string CurrentAspectRatio;

    void Awake()
    {
        instance = this;
        this.PData = new PlayerData();
        this.CurrentAspectRatio = Renmera_script.GetAspectRatio();
    }
}

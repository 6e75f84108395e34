using UnityEngine;

/// <summary>
/// The live op on offer: its art and colours, and the countdown of its time left, home's or the
/// current event level's.
/// </summary>
public class LiveOpsController : MonoBehaviour
{
    public static LiveOpsController instance;

    public LiveOp currentLiveOp;
    public bool boolLiveOpReady;

    [Header("Art by live op")]
    public Sprite[] ScarfImages;
    public Sprite[] RobotImages;
    public Color32[] ListColors;
    public Color32[] PopupColors;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        LiveOpData data = MainController.instance.currentScene == Renmera_script.LEVELS.HOME ? MainController.instance.PData : MainController.instance.PData.EventLevels[MainController.instance.levelID];
        if (data.LiveOpCurrentShow && data.LiveOpCurrentTime > 0)
            data.LiveOpCurrentTime -= Time.deltaTime;
    }

    /// <summary>
    /// [0] the scarf, [1] the robot.
    /// </summary>
    public Sprite[] GetLiveOpImages(LiveOp liveOp)
    {
        return new Sprite[] { this.ScarfImages[liveOp.art_id], this.RobotImages[liveOp.art_id] };
    }

    /// <summary>
    /// [0] the list colour, [1] the popup colour.
    /// </summary>
    public Color32[] GetLiveOpColor(LiveOp liveOp)
    {
        return new Color32[] { this.ListColors[liveOp.art_id], this.PopupColors[liveOp.art_id] };
    }

    /// <summary>
    /// Clears the home live op, so its card no longer shows.
    /// </summary>
    public void ResetPDataLiveOp()
    {
        this.ResetLiveOpData(MainController.instance.PData);
    }

    /// <summary>
    /// Clears the live op of that event level.
    /// </summary>
    public void ResetPDataLiveOp(int levelID)
    {
        this.ResetLiveOpData(MainController.instance.PData.EventLevels[levelID]);
    }

    private void ResetLiveOpData(LiveOpData data)
    {
        data.LiveOpCurrentTime = 0;
        data.LiveOpCurrentType = null;
        data.LiveOpCurrentBuyed = false;
        data.LiveOpCurrentShow = false;
        this.boolLiveOpReady = false;
    }
}

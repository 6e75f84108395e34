using UnityEngine;

/// <summary>
/// The popup canvas that shows a live-op card. CSLiveOp is the same popup in the event scene.
/// </summary>
public class CanvasScreenLiveOp : MonoBehaviour
{
    public static CanvasScreenLiveOp Instance;

    void Awake()
    {
        Instance = this;
    }

    public void HideCanvas()
    {
        Renmera_script.ActivateGO(this.gameObject, false);
    }
}

public class CSLiveOp : CanvasScreenLiveOp
{
}

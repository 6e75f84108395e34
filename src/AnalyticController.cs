using UnityEngine;

/// <summary>
/// Starts the deltaDNA analytics and tells who waits for it.
/// </summary>
public class AnalyticController : MonoBehaviour
{
    public delegate void StartedDDNA();
    public static event StartedDDNA OnStartedDDNA;

    void Start()
    {
        DeltaDNA.DDNA.Instance.StartSDK();

        if (OnStartedDDNA != null)
            OnStartedDDNA();
    }
}

/*
 * Holds the six reward icon sprites set in the scene; Awake stores the last instance to wake in
 * the static Instance.
 */
using UnityEngine;

/// <summary>
/// The reward icons.
/// </summary>
public class ImageBank : MonoBehaviour
{
    public static ImageBank Instance;

    public Sprite RewardDiamondsIcon;
    public Sprite RewardChipsIcon;
    public Sprite RewardMultiplierIcon;
    public Sprite RewardMultiplierIconEvents;
    public Sprite RewardTimeIcon;
    public Sprite RewardNorestartIcon;

    void Awake()
    {
        Instance = this;
    }
}

// Stand-in for the IronSource ad SDK: no ad network. After init a rewarded video is ready, unless
// the setting noVideoFill says none is; a video shown is counted and logged.
using UnityEngine;

public class IronSource
{
    public static readonly IronSource Agent = new IronSource();

    string _userId;
    bool _initialized;

    public bool noVideoFill;
    public int videosShown;

    public void setUserId(string userId)
    {
        _userId = userId;
    }

    public void init(string appKey)
    {
        _initialized = true;
        Debug.Log("[IronSource stand-in] init " + appKey + " for " + _userId);
    }

    public bool isRewardedVideoAvailable()
    {
        return _initialized && !noVideoFill;
    }

    public void showRewardedVideo()
    {
        videosShown++;
        Debug.Log("[IronSource stand-in] rewarded video shown to " + _userId);
    }

    public void validateIntegration()
    {
        Debug.Log("[IronSource stand-in] integration: " + (_initialized ? "initialized" : "not initialized"));
    }
}

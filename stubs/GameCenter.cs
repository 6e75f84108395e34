// Stand-in for Game Center (the mobile-native plugin's GameCenterManager): no Apple service. It
// keeps the registered achievement ids; sign-in answers through OnAuthFinished as the setting
// signInSucceeds says.
using System;
using System.Collections.Generic;
using SA.Common.Models;
using UnityEngine;

public static class GameCenterManager
{
    public static event Action<Result> OnAuthFinished;

    public static bool signInSucceeds;
    public static readonly List<string> Achievements = new List<string>();

    public static void RegisterAchievement(string achievementId)
    {
        if (!Achievements.Contains(achievementId))
            Achievements.Add(achievementId);
    }

    public static void Init()
    {
        if (OnAuthFinished != null)
            OnAuthFinished(new Result(signInSucceeds));
    }

    public static void ShowAchievements()
    {
        Debug.Log("[Game Center stand-in] achievements: " + string.Join(", ", Achievements));
    }
}

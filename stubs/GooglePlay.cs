// Stand-in for Google Play Games (the mobile-native plugin's GooglePlayManager): no Google
// service. player is null until SignIn; the achievements unlocked are kept in memory. With the
// setting answerLater, unlock results wait, as Google's arrive later, until AnswerPending.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

public class GooglePlayResult
{
    public GooglePlayResult(bool succeeded, string message)
    {
        IsSucceeded = succeeded;
        Message = message;
    }

    public bool IsSucceeded { get; private set; }
    public string Message { get; private set; }
}

public class GP_AchievementResult : GooglePlayResult
{
    public GP_AchievementResult(string achievementId, bool succeeded, string message) : base(succeeded, message)
    {
        this.achievementId = achievementId;
    }

    public string achievementId { get; private set; }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
    public static event Action<GooglePlayResult> ActionAchievementsLoaded;
    public static event Action<GP_AchievementResult> ActionAchievementUpdated;

    public string player { get; private set; }
    public readonly List<string> Achievements = new List<string>();
    public bool answerLater;
    readonly List<GP_AchievementResult> _pending = new List<GP_AchievementResult>();

    /// <summary>
    /// The stand-in's sign-in; null signs out.
    /// </summary>
    public void SignIn(string playerName)
    {
        player = playerName;
    }

    public void LoadAchievements()
    {
        if (ActionAchievementsLoaded != null)
            ActionAchievementsLoaded(player != null ? new GooglePlayResult(true, null) : new GooglePlayResult(false, "not signed in"));
    }

    public void ShowAchievementsUI()
    {
        // Only writes to the log, where the plugin opens Google Play's achievements screen.
        Debug.Log("[Google Play stand-in] achievements of " + player + ": " + string.Join(", ", Achievements));
    }

    public void UnlockAchievementById(string achievementId)
    {
        if (player != null && !Achievements.Contains(achievementId))
            Achievements.Add(achievementId);
        _pending.Add(new GP_AchievementResult(achievementId, player != null, player != null ? null : "not signed in"));
        if (!answerLater)
            AnswerPending();
    }

    public void AnswerPending()
    {
        foreach (GP_AchievementResult result in _pending.ToArray())
        {
            _pending.Remove(result);
            if (ActionAchievementUpdated != null)
                ActionAchievementUpdated(result);
        }
    }

    public void ResetAllAchievements()
    {
        Achievements.Clear();
    }
}

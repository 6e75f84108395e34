using System.Collections.Generic;

/// <summary>
/// The live op that home (the player data) and each event level hold.
/// </summary>
public class LiveOpData
{
    public float LiveOpCurrentTime;
    public string LiveOpCurrentType;
    public bool LiveOpCurrentBuyed;
    public bool LiveOpCurrentShow;
}

/// <summary>
/// The player's saved progress: balances, the home live op, the event levels and the achievements
/// unlocked on the platform.
/// </summary>
public class PlayerData : LiveOpData
{
    public int Diamonds;
    public int Chips;
    public int Multiplier;
    public int HoursFuture;
    public bool NoRestart;

    public List<EventLevel> EventLevels = new List<EventLevel>();
    public Dictionary<string, bool> ArrMPlatformAchievements = new Dictionary<string, bool>();
}

/// <summary>
/// One event level: its theme and its own live op.
/// </summary>
public class EventLevel : LiveOpData
{
    public string ThemeID;
}

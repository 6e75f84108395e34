using System.Collections.Generic;

/// <summary>
/// One live-op offer as the live-op configuration gives it. art_id picks its art and colours in
/// LiveOpsController.
/// </summary>
public class LiveOp
{
    public string title_token;
    public int art_id;
    public LiveOpPrice price;
    public List<LiveOpReward> rewards = new List<LiveOpReward>();
    public string DescriptionText;
}

public class LiveOpPrice
{
    public int discount_number;
    public int diamonds;
    public string iap_id;
}

/// <summary>
/// type is DIAMONDS, CHIPS, MULTIPLIER, HOURS_FUTURE or NO_RESTART.
/// </summary>
public class LiveOpReward
{
    public string type;
    public LiveOpPivot pivot;
}

public class LiveOpPivot
{
    public int value;
}

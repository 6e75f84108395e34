using UnityEngine;

/// <summary>
/// The shop's live-op purchases: paid in diamonds or through the store; once paid, the rewards are
/// credited and the card is marked bought. CSShop is the same shop in the event scene.
/// </summary>
public class CanvasScreenShop_script : MonoBehaviour
{
    public static CanvasScreenShop_script Instance;

    public LiveOpElementGUI liveOpElement;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Only the live op ("liveOP") is bought here. With too few diamonds a message shows and
    /// nothing is bought.
    /// </summary>
    public void BuyInvestment(string investmentID)
    {
        PlayerData data = MainController.instance.PData;
        int price = LiveOpsController.instance.currentLiveOp.price.diamonds;
        if (data.Diamonds < price)
        {
            Renmera_script.ShowMessage("SHOP_NO_DIAMONDS");
            return;
        }
        data.Diamonds -= price;
        this.DeliverLiveOp();
    }

    public void BuyIAPLiveOP()
    {
        InAppPurchasesUnity.instance.BuyProduct(LiveOpsController.instance.currentLiveOp.price.iap_id, this.DeliverLiveOp);
    }

    private void DeliverLiveOp()
    {
        PlayerData data = MainController.instance.PData;
        foreach (LiveOpReward reward in LiveOpsController.instance.currentLiveOp.rewards)
        {
            switch (reward.type)
            {
                case "DIAMONDS":
                    data.Diamonds += reward.pivot.value;
                    break;
                case "CHIPS":
                    data.Chips += reward.pivot.value;
                    break;
                case "MULTIPLIER":
                    data.Multiplier += reward.pivot.value;
                    break;
                case "HOURS_FUTURE":
                    data.HoursFuture += reward.pivot.value;
                    break;
                case "NO_RESTART":
                    data.NoRestart = true;
                    break;
            }
        }
        this.liveOpElement.SetLiveOPBuyed();
    }
}

public class CSShop : CanvasScreenShop_script
{
}

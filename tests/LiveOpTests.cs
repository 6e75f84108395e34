/*
 * Drives a live op card through a built scene: layout, buying with money or with diamonds, when
 * the card shows, the countdown, the popup and the event scene. Offers come from Offer, texts are
 * read by child path through TextOf, and a tap is TapBuy. The store refuses a purchase unless
 * Store.PayNextPurchase was called before it.
 */
using System.Collections.Generic;
using AppStore;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LiveOpTests : SceneTest
{
    static LiveOp Offer(params string[] rewardTypes)
    {
        // art_id 1 picks Scarf1, Robot1 and color index 1; the 300 diamonds are what an investment
        // offer costs, and iap_id ties an iap offer to the scene's store product.
        LiveOp liveOp = new LiveOp
        {
            title_token = "LIVEOP_TITLE_STARTER",
            art_id = 1,
            price = new LiveOpPrice { discount_number = 40, diamonds = 300, iap_id = GameScene.StoreProductID }
        };
        foreach (string type in rewardTypes)
            liveOp.rewards.Add(new LiveOpReward { type = type, pivot = new LiveOpPivot { value = type == "DIAMONDS" ? 500 : 48 } });
        return liveOp;
    }

    static string TextOf(LiveOpElementGUI card, string path)
    {
        // Find follows the names GameScene gave, such as BtnBuy/TxtPrice.
        return card.transform.Find(path).GetComponent<Text>().text;
    }

    static void TapBuy(LiveOpElementGUI card)
    {
        card._btnBuy.onClick.Invoke();
    }

    [Fact]
    public void StoreOffer_LaysOutTheCard_AndBuysOnlyWhenTheStorePays()
    {
        GameScene scene = Load();
        LiveOpElementGUI card = scene.LiveOpCard;
        PlayerData data = scene.Main.PData;

        scene.OfferLiveOp(Offer("DIAMONDS", "HOURS_FUTURE"), "iap", 5000f);

        Assert.Equal("Starter pack", TextOf(card, "TxtTitle"));
        Assert.Equal(Renmera_script.GetNiceTime(5000f), TextOf(card, "TxtExpireTime"));
        Assert.Equal("-40%", TextOf(card, "TxtDiscount"));
        Assert.Equal("Scarf1", card._imgScarf.sprite.name);
        Assert.Equal("Robot1", card._imgRobot.sprite.name);
        Assert.Equal(LiveOpsController.instance.ListColors[1], card.imgPrizesBackground.color);
        // Two rewards turn on the first two of the four prize slots.
        Assert.Equal(new[] { true, true, false, false }, System.Array.ConvertAll(card.pegPrizes, p => p.gameObject.activeSelf));
        Assert.Equal("IconDiamonds", card.pegPrizes[0]._imgIcon.sprite.name);
        Assert.Equal("IconTime", card.pegPrizes[1]._imgIcon.sprite.name);
        // 48 hours reads as 2 days, and the reward lines are joined with \r\n.
        Assert.Equal("500 diamonds\r\n2 days of earnings at once", LiveOpsController.instance.currentLiveOp.DescriptionText);
        Assert.Equal("€4.99", TextOf(card, "BtnBuy/TxtPrice"));
        // An iap offer shows a store price, so the diamond image stays off.
        Assert.False(card._goButtonBuyImgDiamond.activeSelf);
        // The card moves to the first place in Diamonds, and PanelEmpty to index 1 of Scroll.
        Assert.Same(scene.Diamonds, card.transform.parent);
        Assert.Equal(0, card.transform.GetSiblingIndex());
        Assert.Equal(1, scene.PanelEmpty.GetSiblingIndex());
        Assert.True(card.gameObject.activeSelf);

        // No PayNextPurchase yet: the store refuses, nothing is granted and the card stays.
        TapBuy(card);
        Assert.False(data.LiveOpCurrentBuyed);
        Assert.Equal(0, data.Diamonds);
        Assert.True(card.gameObject.activeSelf);

        Store.PayNextPurchase();
        TapBuy(card);
        Assert.True(data.LiveOpCurrentBuyed);
        Assert.Equal(500, data.Diamonds);
        Assert.Equal(48, data.HoursFuture);
        // After a buy both the card and PanelEmpty are hidden.
        Assert.False(card.gameObject.activeSelf);
        Assert.False(scene.PanelEmpty.gameObject.activeSelf);
    }

    [Fact]
    public void InvestmentOffer_PaysDiamonds_OrShowsAMessageWhenTooFew()
    {
        // 768 by 1024 gives aspect code 43, which sends the card to the iPad container.
        Screen.width = 768;
        Screen.height = 1024;
        GameScene scene = Load();
        PlayerData data = scene.Main.PData;
        // One short of the 300-diamond price.
        data.Diamonds = 299;

        scene.OfferLiveOp(Offer("CHIPS"), "investment", 5000f);
        Assert.Equal("300", TextOf(scene.LiveOpCard, "BtnBuy/TxtPrice"));
        Assert.True(scene.LiveOpCard._goButtonBuyImgDiamond.activeSelf);
        Assert.Same(scene.InvestmentsIPAD, scene.LiveOpCard.transform.parent);

        TapBuy(scene.LiveOpCard);
        // Too few diamonds shows the message and leaves the balance, the chips and the bought flag
        // as they were.
        Assert.True(scene.Message.activeSelf);
        Assert.Equal(299, data.Diamonds);
        Assert.Equal(0, data.Chips);
        Assert.False(data.LiveOpCurrentBuyed);

        data.Diamonds = 300;
        TapBuy(scene.LiveOpCard);
        // Exactly 300 is enough: all of it is spent and 48 chips are granted.
        Assert.Equal(0, data.Diamonds);
        Assert.Equal(48, data.Chips);
        Assert.True(data.LiveOpCurrentBuyed);
    }

    [Fact]
    public void CheckLiveOp_ShowsTheCardOnlyWhenReadyShownAndNotBought()
    {
        GameScene scene = Load();
        PlayerData data = scene.Main.PData;
        scene.OfferLiveOp(Offer("DIAMONDS"), "iap", 5000f);
        // Hidden first, so each CheckLiveOp below starts from a hidden card; each of the three
        // conditions alone keeps it hidden.
        scene.LiveOpCard.HideLiveOpOffer();

        data.LiveOpCurrentBuyed = true;
        scene.LiveOpCard.CheckLiveOp();
        Assert.False(scene.LiveOpCard.gameObject.activeSelf);
        data.LiveOpCurrentBuyed = false;
        data.LiveOpCurrentShow = false;
        scene.LiveOpCard.CheckLiveOp();
        Assert.False(scene.LiveOpCard.gameObject.activeSelf);
        data.LiveOpCurrentShow = true;
        LiveOpsController.instance.boolLiveOpReady = false;
        scene.LiveOpCard.CheckLiveOp();
        Assert.False(scene.LiveOpCard.gameObject.activeSelf);

        LiveOpsController.instance.boolLiveOpReady = true;
        scene.LiveOpCard.CheckLiveOp();
        Assert.True(scene.LiveOpCard.gameObject.activeSelf);
        Assert.True(scene.PanelEmpty.gameObject.activeSelf);
    }

    [Fact]
    public void Countdown_TicksAndResetsTheOfferAtZero()
    {
        GameScene scene = Load();
        scene.OfferLiveOp(Offer("DIAMONDS"), "iap", 2f);
        // Two seconds left; after 1.6 s, 0.4 s remain and show as 00:00:01, rounded up as in
        // GetNiceTime.
        scene.LiveOpCard.ActivateCountdown();

        EngineHost.Run(1.6f);
        Assert.Equal("00:00:01", TextOf(scene.LiveOpCard, "TxtExpireTime"));
        Assert.True(scene.LiveOpCard.IsActive);

        // Another second runs past zero: the text stops at 00:00:00 and the offer is taken down,
        // its show and ready flags included.
        EngineHost.Run(1f);
        Assert.Equal("00:00:00", TextOf(scene.LiveOpCard, "TxtExpireTime"));
        Assert.False(scene.LiveOpCard.IsActive);
        Assert.False(scene.Main.PData.LiveOpCurrentShow);
        Assert.False(LiveOpsController.instance.boolLiveOpReady);
    }

    [Fact]
    public void Popup_TakesTheCardAndGivesItBack_AndABuyThereHidesIt()
    {
        GameScene scene = Load();
        LiveOpElementGUI card = scene.LiveOpCard;
        scene.OfferLiveOp(Offer("DIAMONDS"), "iap", 5000f);

        card.PrepareForPopup(scene.PopupParent);
        Assert.Same(scene.PopupParent, card.transform.parent);
        // 705 is the popup height, against 370 in the list.
        Assert.Equal(705f, card._myRectTR.sizeDelta.y);
        Assert.Equal(LiveOpsController.instance.PopupColors[1], card.imgPrizesBackground.color);
        Assert.True(card._btnPopupGO.activeSelf);
        Assert.False(card._btnBuyGO.activeSelf);

        card.RestoreLiveOpFromPopup();
        Assert.Same(scene.Diamonds, card.transform.parent);
        Assert.Equal(370f, card._myRectTR.sizeDelta.y);
        Assert.Equal(LiveOpsController.instance.ListColors[1], card.imgPrizesBackground.color);

        card.PrepareForPopup(scene.PopupParent);
        // A paid buy from the popup closes the popup and returns the card to the list at list
        // size.
        Store.PayNextPurchase();
        card._btnPopupBuy.onClick.Invoke();
        Assert.False(scene.Popup.gameObject.activeSelf);
        Assert.True(scene.Main.PData.LiveOpCurrentBuyed);
        Assert.Same(scene.Diamonds, card.transform.parent);
        Assert.Equal(370f, card._myRectTR.sizeDelta.y);
    }

    [Fact]
    public void EventScene_UsesTheEventLevelsLiveOpAndTheEventShop()
    {
        GameScene scene = Load(Renmera_script.LEVELS.EVENT);
        PlayerData data = scene.Main.PData;
        // Exactly the investment price, so the popup buy below needs no store payment.
        data.Diamonds = 300;

        scene.OfferLiveOp(Offer("MULTIPLIER"), "investment", 5000f);
        // A non-HOME level gets CSShop, which becomes the shop's Instance.
        Assert.IsType<CSShop>(CSShop.Instance);
        Assert.Equal("IconMultiplierEvents", scene.LiveOpCard.pegPrizes[0]._imgIcon.sprite.name);
        EngineHost.Run(1f);
        // The countdown ticks on the event level's copy of the offer, not on PData.
        Assert.True(data.EventLevels[0].LiveOpCurrentTime < 5000f);

        scene.LiveOpCard.PrepareForPopup(scene.PopupParent);
        scene.LiveOpCard._btnPopupBuy.onClick.Invoke();
        Assert.True(data.EventLevels[0].LiveOpCurrentBuyed);
        // The buy is marked on the event level only; the home flag stays false.
        Assert.False(data.LiveOpCurrentBuyed);
        Assert.Equal(48, data.Multiplier);
        Assert.False(scene.Popup.gameObject.activeSelf);
    }
}

/*
 * Shows one live-op offer as a list element that can also be moved into a popup. Awake hides it,
 * and SettingTansforms must then supply the containers and the main controller before anything
 * else runs. PrepareLiveOp fills titles, images, colours, rewards and buy buttons from the
 * controller's current live op. It moves the element into the container that matches the offer
 * type and aspect ratio, then marks the offer ready. CheckLiveOp shows it when the player data
 * allows, PrepareForPopup and RestoreLiveOpFromPopup resize and reparent it between list and
 * popup, and a half-second countdown refreshes the expiry time. Each step reads home data or the
 * current event level's data, depending on the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class LiveOpElementGUI : MonoBehaviour
{
    public Transform _myTransform;
    public RectTransform _myRectTR;
    public Text _txtTitle;
    public Text _txtExpireTime;
    public Text _txtDiscount;
    public Transform _trRobotPanel;
    public Transform _trBGPanel;
    [Header("Button buy")]
    public GameObject _btnBuyGO;
    public Button _btnBuy;
    public GameObject _goButtonBuyImgDiamond;
    public Text _txtBuyButton;
    public Text _txtPrice;
    [Header("Button buy popup")]
    public GameObject _btnPopupGO;
    public Button _btnPopupBuy;
    public GameObject _goPopupButtonBuyImgDiamond;
    public Text _txtPopupBuyButton;
    public Text _txtPopupPrice;
    [Header("Images")]
    public Image _imgScarf;
    public Image _imgRobot;
    [Header("Big imgs prizes")]
    public GameObject _goDiamonds;
    public GameObject _goChips;
    public GameObject _goHoursFuture;
    public GameObject _goMultiplier;
    public GameObject _goNoRestart;

    [Header("Prizes")]
    public PrizeElementGUI[] pegPrizes;
    public Image imgPrizesBackground;
    private Transform _trPanelEmpty;
    private Transform _trInvestments;
    private Transform _trInvestmentsIPAD;
    private Transform _trDiamonds;
    private Transform _trDiamondsIPAD;
    private MainController _MainController;
    private StringBuilder _liveOpDescText;
    /// <summary>
    /// Set by PrepareLiveOp and cleared when the countdown reaches zero; exposed read-only through
    /// IsActive.
    /// </summary>
    private bool _isActive;
    /// <summary>
    /// True between PrepareForPopup and RestoreLiveOpFromPopup. While it is set, PrepareLiveOp is
    /// skipped, and buying or hiding also closes the popup canvas.
    /// </summary>
    private bool _flag_isShowingOnPopup;
    /// <summary>
    /// Container chosen by PrepareLiveOp; RestoreLiveOpFromPopup returns the element here.
    /// </summary>
    private Transform _scrollParent;

    //Rewards positions
    [Header("public")]
    public Transform[] OneReward;
    public Transform[] TwoReward;
    public Transform[] ThreeReward;
    public Transform[] FourReward;

    /// <summary>
    /// Big prize object for each reward index, filled by FillRewards and placed by PrizesPositions.
    /// </summary>
    private GameObject[] _currentPrizes;

    /// <summary>
    /// Index 0 tints the prize background in the list and index 1 tints it in the popup.
    /// </summary>
    private Color32[] _currentColors;

    /// <summary>
    /// Base width and height of the element. The popup height adds 335 to _currentY.
    /// </summary>
    private float _currentX;
    private float _currentY;

    //BG Big Prizes
    private float[] _bigPrizesPositionLOP;
    private float[] _bigPrizesPositionPopUP;

    public bool IsActive
    {
        get
        {
            return this._isActive;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Replaces any value set in the inspector with this component's own transform.
        this._myTransform = transform;
        this._txtBuyButton.text = Language.GetText("ONLY");
        this._txtPopupBuyButton.text = Language.GetText("ONLY");        
        // The element starts hidden; only CheckLiveOp or PrepareForPopup turns it on.
        this._myTransform.gameObject.SetActive(false);
        this._isActive = false;

        Renmera_script.ActivateGO(this._goDiamonds, false);
        Renmera_script.ActivateGO(this._goChips, false);
        Renmera_script.ActivateGO(this._goHoursFuture, false);
        Renmera_script.ActivateGO(this._goMultiplier, false);
        Renmera_script.ActivateGO(this._goNoRestart, false);

        this._flag_isShowingOnPopup = false;
        // 370 by 370 is the list size; PrepareForPopup changes it to 370 by 705.
        this._currentX = 370f;
        this._currentY = 370f;
        this._bigPrizesPositionLOP = new float[2] { 146f, 16f };
        this._bigPrizesPositionPopUP = new float[2] { 108f, 240f };
    }

    /// <summary>
    /// Must run before PrepareLiveOp, SetTransformParent and the countdown, because they all use
    /// the panel and controller stored here. The empty panel stays hidden until CheckLiveOp shows
    /// it together with the element.
    /// </summary>
    public void SettingTansforms(Transform _emptyPanel, Transform trInvest, Transform trInvestIPAD, Transform trDiamonds, Transform trDiamondsIPAD, MainController mainController)
    {
        this._trPanelEmpty = _emptyPanel;
        Renmera_script.ActivateGO(this._trPanelEmpty.gameObject, false);
        this._trInvestments = trInvest;
        this._trInvestmentsIPAD = trInvestIPAD;
        this._trDiamonds = trDiamonds;
        this._trDiamondsIPAD = trDiamondsIPAD;
        this._MainController = mainController;
    }

    /// <summary>
    /// Moves the element and its empty panel into the container only when it differs from the
    /// current parent, comparing instance IDs, so repeated calls do nothing. The element must
    /// already have a parent, because that parent is read first. Local scale is reset after each
    /// move. Sibling indices 0 and 1 put the element first and the panel right after it.
    /// </summary>
    public void SetTransformParent(Transform _transformContainer)
    {
        if(this._myTransform.parent.GetInstanceID() != _transformContainer.GetInstanceID())
        {
            this._myTransform.SetParent(_transformContainer);
            this._myTransform.localScale = Vector3.one;
            this._myTransform.SetSiblingIndex(0);

            this._trPanelEmpty.SetParent(_transformContainer);
            this._trPanelEmpty.localScale = Vector3.one;
            this._trPanelEmpty.SetSiblingIndex(1);
        }
    }
    
    public void PrepareLiveOp()
    {
        // While the element is in the popup, its layout and buttons are left untouched.
        if (this._flag_isShowingOnPopup)
            return;

        // Hidden here and shown only by PrepareForPopup.
        Renmera_script.ActivateGO(this._btnPopupGO, false);
        this._isActive = true;
        // The home scene reads the global live-op timer; any other scene reads the timer of the
        // current event level.
        this._txtExpireTime.text = Renmera_script.GetNiceTime(this._MainController.currentScene == Renmera_script.LEVELS.HOME ? this._MainController.PData.LiveOpCurrentTime : this._MainController.PData.EventLevels[this._MainController.levelID].LiveOpCurrentTime);
        this._txtTitle.text = Language.GetText(LiveOpsController.instance.currentLiveOp.title_token);

        // GetLiveOpImages returns index 0 for the scarf and index 1 for the robot.
        Sprite[] _imgs = LiveOpsController.instance.GetLiveOpImages(LiveOpsController.instance.currentLiveOp);
        this._imgScarf.sprite = _imgs[0];
        this._imgRobot.sprite = _imgs[1];

        this._currentColors = LiveOpsController.instance.GetLiveOpColor(LiveOpsController.instance.currentLiveOp);
        // This is the list colour. PrepareForPopup switches to the second colour, and
        // RestoreLiveOpFromPopup switches back to this one.
        this.imgPrizesBackground.color = this._currentColors[0];

        // For example, a discount_number of 30 shows as -30%.
        this._txtDiscount.text = "-" + LiveOpsController.instance.currentLiveOp.price.discount_number.ToString() + "%";

        // Clearing first stops repeated PrepareLiveOp calls from stacking handlers; otherwise one
        // click would start one purchase per registered listener.
        _btnBuy.onClick.RemoveAllListeners();
        _btnPopupBuy.onClick.RemoveAllListeners();

        // Runs before the branch below, which only sets prices and buttons.
        this.FillRewards();

        // The offer type must equal investment, for the home scene or for the current event level.
        // Any other type, or a scene that is neither home nor event, takes the in-app purchase
        // branch.
        if ((this._MainController.currentScene == Renmera_script.LEVELS.HOME && string.Compare(this._MainController.PData.LiveOpCurrentType, "investment") == 0)
            || (this._MainController.currentScene == Renmera_script.LEVELS.EVENT && string.Compare(this._MainController.PData.EventLevels[this._MainController.levelID].LiveOpCurrentType, "investment") == 0))
        {
            //diamonds
            this._txtPrice.text = LiveOpsController.instance.currentLiveOp.price.diamonds.ToString();
            this._txtPopupPrice.text = LiveOpsController.instance.currentLiveOp.price.diamonds.ToString();
            Renmera_script.ActivateGO(this._goButtonBuyImgDiamond, true);
            Renmera_script.ActivateGO(this._goPopupButtonBuyImgDiamond, true);

            // The home scene sends the purchase to the home shop screen; any other scene sends it
            // to the event shop.
            if (this._MainController.currentScene == Renmera_script.LEVELS.HOME)
            {
                _btnBuy.onClick.AddListener(delegate {
                    CanvasScreenShop_script.Instance.BuyInvestment("liveOP");
                });
                _btnPopupBuy.onClick.AddListener(delegate {
                    CanvasScreenShop_script.Instance.BuyInvestment("liveOP");
                });
            }      
            else
            {
                _btnBuy.onClick.AddListener(delegate {
                    CSShop.Instance.BuyInvestment("liveOP");
                });
                _btnPopupBuy.onClick.AddListener(delegate {
                    CSShop.Instance.BuyInvestment("liveOP");
                });
            }

            // Aspect ratio string 43 selects the IPAD container.
            if (_MainController.CurrentAspectRatio == "43")
                this._scrollParent = this._trInvestmentsIPAD;
            else
                this._scrollParent = this._trInvestments;
        }
        else
        {
            //Formateo el precio si existe.
            if (InAppPurchasesUnity.instance.ShopLiveOpPrice.ContainsKey(LiveOpsController.instance.currentLiveOp.price.iap_id))
            {
                // Only reached when the store has a price for this iap_id; otherwise both labels
                // keep their previous text.
                _txtPrice.text = InAppPurchasesUnity.instance.ShopLiveOpPrice[LiveOpsController.instance.currentLiveOp.price.iap_id];
                _txtPopupPrice.text = InAppPurchasesUnity.instance.ShopLiveOpPrice[LiveOpsController.instance.currentLiveOp.price.iap_id];
            }
            Renmera_script.ActivateGO(this._goButtonBuyImgDiamond, false);
            Renmera_script.ActivateGO(this._goPopupButtonBuyImgDiamond, false);

            // Unlike the investment branch, this handler checks the scene when clicked and also
            // closes the popup if the offer is shown there.
            _btnBuy.onClick.AddListener(BuyLiveOpAction);
            _btnPopupBuy.onClick.AddListener(BuyLiveOpAction);
            if (_MainController.CurrentAspectRatio == "43")
                this._scrollParent = this._trDiamondsIPAD;
            else
                this._scrollParent = this._trDiamonds;
        }
        // Reparents only after the container is chosen; nothing happens if the element is already
        // there.
        this.SetTransformParent(this._scrollParent);

        // CheckLiveOp shows the element only after this flag is set.
        LiveOpsController.instance.boolLiveOpReady = true;
    }

    /// <summary>
    /// Runs on click, so the scene is read at that moment, not when the listener was added.
    /// </summary>
    void BuyLiveOpAction()
    {
        if (this._MainController.currentScene == Renmera_script.LEVELS.HOME)
        {
            CanvasScreenShop_script.Instance.BuyIAPLiveOP();
            if (_flag_isShowingOnPopup) CanvasScreenLiveOp.Instance.HideCanvas();
        }
        else
        {
            CSShop.Instance.BuyIAPLiveOP();
            if (_flag_isShowingOnPopup) CSLiveOp.Instance.HideCanvas();
        }
    }

    /// <summary>
    /// Hides every big prize image and every prize slot, then fills slot i from reward i, so
    /// pegPrizes must hold at least as many slots as there are rewards. Each recognised reward type
    /// shows its big image and adds one description line.
    /// </summary>
    private void FillRewards()
    {
        this._liveOpDescText = new StringBuilder();
        Renmera_script.ActivateGO(this._goDiamonds, false);
        Renmera_script.ActivateGO(this._goChips, false);
        Renmera_script.ActivateGO(this._goHoursFuture, false);
        Renmera_script.ActivateGO(this._goMultiplier, false);
        Renmera_script.ActivateGO(this._goNoRestart, false);

        for (int i = 0, c = pegPrizes.Length; i < c; i++)
        {
            pegPrizes[i].Activate(false);
        }

        this._currentPrizes = new GameObject[LiveOpsController.instance.currentLiveOp.rewards.Count];

        for (int i = 0, c = LiveOpsController.instance.currentLiveOp.rewards.Count; i < c; i++)
        {
            switch (LiveOpsController.instance.currentLiveOp.rewards[i].type)
            {
                case "DIAMONDS":
                    // A line break goes before every line except the first reward's. Two rewards
                    // give the first text, CR LF, then the second text.
                    if (i != 0) this._liveOpDescText.Append("\r\n");
                    this._liveOpDescText.Append(Language.GetText("LIVEOP_DESC_DIAMONDS", LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value.ToString()));
                    pegPrizes[i].SetValues(ImageBank.Instance.RewardDiamondsIcon, LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value, "DIAMONDS");
                    Renmera_script.ActivateGO(this._goDiamonds, true);
                    this._currentPrizes[i] = this._goDiamonds;
                    break;
                case "CHIPS":
                    if (i != 0) this._liveOpDescText.Append("\r\n");
                    this._liveOpDescText.Append(Language.GetText("LIVEOP_DESC_CHIPS", LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value.ToString()));
                    pegPrizes[i].SetValues(ImageBank.Instance.RewardChipsIcon, LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value, "CHIPS");
                    Renmera_script.ActivateGO(this._goChips, true);
                    this._currentPrizes[i] = this._goChips;
                    break;
                case "MULTIPLIER":
                    if (i != 0) this._liveOpDescText.Append("\r\n");
                    this._liveOpDescText.Append(Language.GetText("LIVEOP_DESC_MULTIPLIER", LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value.ToString()));
                    // The multiplier icon differs between the home scene and other scenes.
                    pegPrizes[i].SetValues(MainController.instance.currentScene == Renmera_script.LEVELS.HOME ? ImageBank.Instance.RewardMultiplierIcon : ImageBank.Instance.RewardMultiplierIconEvents, LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value, "MULTIPLIER");
                    Renmera_script.ActivateGO(this._goMultiplier, true);
                    this._currentPrizes[i] = this._goMultiplier;
                    break;
                case "HOURS_FUTURE":
                    if (i != 0) this._liveOpDescText.Append("\r\n");
                    // The description shows the hour value converted by GetDaysFromHours, while
                    // the prize slot gets the raw hour count.
                    this._liveOpDescText.Append(Language.GetText("LIVEOP_DESC_HOURS_FUTURE", Renmera_script.GetDaysFromHours(LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value)));
                    pegPrizes[i].SetValues(ImageBank.Instance.RewardTimeIcon, LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value, "HOURS_FUTURE");
                    Renmera_script.ActivateGO(this._goHoursFuture, true);
                    this._currentPrizes[i] = this._goHoursFuture;
                    break;
                case "NO_RESTART":
                    if (i != 0) this._liveOpDescText.Append("\r\n");
                    // This description has no value inserted into it.
                    this._liveOpDescText.Append(Language.GetText("SHOP_NORESTART_DESC"));
                    pegPrizes[i].SetValues(ImageBank.Instance.RewardNorestartIcon, LiveOpsController.instance.currentLiveOp.rewards[i].pivot.value, "NO_RESTART");
                    Renmera_script.ActivateGO(this._goNoRestart, true);
                    this._currentPrizes[i] = this._goNoRestart;
                    break;
            }
        }
        // Needs _currentPrizes to be filled, so it runs after the loop.
        this.PrizesPositions();

        // Stored on the live op so code that reads the live op can use the joined description.
        LiveOpsController.instance.currentLiveOp.DescriptionText = this._liveOpDescText.ToString();
    }

    /// <summary>
    /// Chooses the anchor set by reward count: 1 to 4 use the matching set, and any other count
    /// uses OneReward. With three rewards, big prize i is parented to ThreeReward[i] and centred on
    /// it by a zero local position. With zero rewards the loop does not run.
    /// </summary>
    private void PrizesPositions()
    {
        int _numPrizes = this._currentPrizes.Length;
        Transform[] _handleArray;

        switch (_numPrizes)
        {
            case 1:
                _handleArray = this.OneReward;
                break;
            case 2:
                _handleArray = this.TwoReward;
                break;
            case 3:
                _handleArray = this.ThreeReward;
                break;
            case 4:
                _handleArray = this.FourReward;
                break;
            default:
                _handleArray = this.OneReward;
                break;

        }

        for (int i = 0; i < _numPrizes; i++)
        {
            this._currentPrizes[i].transform.SetParent(_handleArray[i].transform);
            this._currentPrizes[i].transform.localPosition = Vector3.zero;
        }
    }

    public void CheckLiveOp()
    {
        // Shows the element only when the offer is not bought, is flagged to show and is ready.
        // Otherwise visibility stays as it is, because hiding goes through HideLiveOpOffer.
        if ((this._MainController.currentScene == Renmera_script.LEVELS.HOME && (this._MainController.PData.LiveOpCurrentBuyed == false && this._MainController.PData.LiveOpCurrentShow == true && LiveOpsController.instance.boolLiveOpReady))
            || (this._MainController.currentScene == Renmera_script.LEVELS.EVENT && (this._MainController.PData.EventLevels[this._MainController.levelID].LiveOpCurrentBuyed == false && this._MainController.PData.EventLevels[this._MainController.levelID].LiveOpCurrentShow == true && LiveOpsController.instance.boolLiveOpReady)))
        {
            this._myTransform.gameObject.SetActive(true);
            this._trPanelEmpty.gameObject.SetActive(true);
        }        
    }

    public void HideLiveOpOffer()
    {
        this._myTransform.gameObject.SetActive(false);
        this._trPanelEmpty.gameObject.SetActive(false);
        // If the offer was in the popup, the current scene's popup canvas is closed and the
        // element goes back to its list container.
        if (this._flag_isShowingOnPopup)
        {
            this._flag_isShowingOnPopup = false;
            if (this._MainController.currentScene == Renmera_script.LEVELS.HOME)
            {
                CanvasScreenLiveOp.Instance.HideCanvas();
            }
            else
            {
                CSLiveOp.Instance.HideCanvas();
            }
            this.RestoreLiveOpFromPopup();
        }
        // Stops the expiry countdown in both cases.
        this.CancelCountdown();
    }

    /// <summary>
    /// Setting the bought flag in the scene's data stops CheckLiveOp from showing the offer again.
    /// </summary>
    public void SetLiveOPBuyed()
    {
        if (this._MainController.currentScene == Renmera_script.LEVELS.HOME)
            this._MainController.PData.LiveOpCurrentBuyed = true;
        else
            this._MainController.PData.EventLevels[this._MainController.levelID].LiveOpCurrentBuyed = true;
        this.HideLiveOpOffer();
    }

    public void ActivateCountdown()
    {
        // Cancelling first keeps repeated calls from running two timers. The first tick runs
        // immediately, then every half second. The method is found by name, so this string must
        // match CustomUpdate.
        this.CancelInvoke("CustomUpdate");
        this.InvokeRepeating("CustomUpdate", 0f, 0.5f);
    }

    public void CancelCountdown()
    {
        this.CancelInvoke("CustomUpdate");
    }

    /// <summary>
    /// While the offer is flagged to show, refreshes the expiry label from the scene's data. When
    /// the remaining time is zero or less, it resets the live-op data through the controller and
    /// marks the element inactive. The timer itself is not changed here.
    /// </summary>
    private void CustomUpdate()
    {
        if (this._MainController.currentScene == Renmera_script.LEVELS.HOME)
        {
            if (this._MainController.PData.LiveOpCurrentShow)
            {
                this._txtExpireTime.text = Renmera_script.GetNiceTime(this._MainController.PData.LiveOpCurrentTime);

                if (this._MainController.PData.LiveOpCurrentTime <= 0)
                {
                    LiveOpsController.instance.ResetPDataLiveOp();
                    this._isActive = false;
                }
            }
        }
        else
        {
            if (this._MainController.PData.EventLevels[this._MainController.levelID].LiveOpCurrentShow)
            {
                this._txtExpireTime.text = Renmera_script.GetNiceTime(this._MainController.PData.EventLevels[this._MainController.levelID].LiveOpCurrentTime);

                if (this._MainController.PData.EventLevels[this._MainController.levelID].LiveOpCurrentTime <= 0)
                {
                    LiveOpsController.instance.ResetPDataLiveOp(this._MainController.levelID);
                    this._isActive = false;
                }
            }
        }
    }

    /// <summary>
    /// Needs PrepareLiveOp to have run, because it reads the second colour. Starts the countdown,
    /// swaps the list buy button for the popup one and centres the anchors. Sets the size to 370 by
    /// 705 at x -180, scales the robot panel by 1.85 and the background panel by 1.4, and moves the
    /// background to the popup position.
    /// </summary>
    public void PrepareForPopup(Transform popupParent)
    {
        this.SetTransformParent(popupParent);
        this.ActivateCountdown();
        Renmera_script.ActivateGO(this._btnBuyGO, false);
        Renmera_script.ActivateGO(this._btnPopupGO, true);
        Renmera_script.ActivateGO(this._myTransform.gameObject, true);
        this._myRectTR.sizeDelta = new Vector2(this._currentX, this._currentY + 335f);
        this._myRectTR.anchorMax = new Vector2(0.5f, 0.5f);
        this._myRectTR.anchorMin = new Vector2(0.5f, 0.5f);
        this._myTransform.localPosition = new Vector3(-180f, 0f, 0f);
        this._trRobotPanel.localScale = new Vector3(1.85f, 1.85f, 1f);
        this._trBGPanel.localScale = new Vector3(1.4f, 1.4f, 1f);
        this._trBGPanel.localPosition = new Vector2(this._bigPrizesPositionPopUP[0], this._bigPrizesPositionPopUP[1]);
        this.imgPrizesBackground.color = this._currentColors[1];
        this._flag_isShowingOnPopup = true;
    }

    /// <summary>
    /// Reverses PrepareForPopup. The height drops by 335, turning 705 back into 370, which relies
    /// on the popup enlargement having been applied exactly once. The element is deactivated and
    /// returned to the container chosen by PrepareLiveOp, where CheckLiveOp can show it again.
    /// </summary>
    public void RestoreLiveOpFromPopup()
    {
        Renmera_script.ActivateGO(this._btnBuyGO, true);
        Renmera_script.ActivateGO(this._btnPopupGO, false);
        this._myRectTR.sizeDelta = new Vector2(this._myRectTR.sizeDelta.x, this._myRectTR.sizeDelta.y - 335f);
        this._trRobotPanel.localScale = Vector3.one;
        this._trBGPanel.localScale = Vector3.one;
        Renmera_script.ActivateGO(this._myTransform.gameObject, false);
        this._flag_isShowingOnPopup = false;
        this.imgPrizesBackground.color = this._currentColors[0];
        this._trBGPanel.localPosition = new Vector2(this._bigPrizesPositionLOP[0], this._bigPrizesPositionLOP[1]);
        this.SetTransformParent(this._scrollParent);
    }
}

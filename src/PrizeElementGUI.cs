using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One prize slot of a live-op card: the reward's icon and its value.
/// </summary>
public class PrizeElementGUI : MonoBehaviour
{
    public Image _imgIcon;
    public Text _txtValue;

    public void Activate(bool active)
    {
        Renmera_script.ActivateGO(this.gameObject, active);
    }

    /// <summary>
    /// Shows the slot with the icon and the value, written as the reward type reads.
    /// </summary>
    public void SetValues(Sprite icon, int value, string type)
    {
        this._imgIcon.sprite = icon;
        switch (type)
        {
            case "MULTIPLIER":
                this._txtValue.text = "x" + value;
                break;
            case "HOURS_FUTURE":
                this._txtValue.text = value + "h";
                break;
            case "NO_RESTART":
                this._txtValue.text = "";
                break;
            default:
                this._txtValue.text = value.ToString();
                break;
        }
        this.Activate(true);
    }
}

/*
 * Presents one auction list row on NGUI widgets through set-only properties. Awake wires the card
 * and status button clicks to the OnCardButton and OnStatusButton delegates and hides every
 * widget. Each setter then re-activates the widget it fills, so a row shows only the fields that
 * have been assigned. Values set before Awake runs would be hidden again by it.
 */
using System;
using UnityEngine;

public class AuctionItemView : MonoBehaviour
{
    public UITexture cardSprite;
    public UISprite raritySprite;
    public UILabel levelLabel;
    public UILabel titleLabel;
    public UILabel[] skillNameLabel;
    public UILabel[] skillLevelLabel;
    public UILabel priceLabel;
    public UILabel auctionCountLabel;
    public UILabel durationLabel;
    public UILabel unitSetLabel;
    public UIEventListener cardButtonEvent;
    public UIEventListener statusButtonEvent;
    public UISlicedSprite statusSprite;
    public GameObject unitSetObject;

    /// <summary>
    /// Shows the card frame and loads the icon named from the id: 1203 loads "ic1203.png" from the
    /// player icon path.
    /// </summary>
    public int CardID { set { Transform parent = cardSprite.transform.parent; parent.gameObject.SetActive(true); TextureLoader.Set(cardSprite, TextureUtil.Path.PLAYER_ICON, string.Format("ic{0}.png", value)); } }
    public int Rarity
    {
        set
        {
            // Unknown rarities show the C icon. The sprite is activated and rescaled to 34 by 34
            // each time a rarity is set.
            switch (value)
            {
            case SSvBattleConstants.RARITY_C:
                this.raritySprite.spriteName = "spr_icon_rarity_c";
                break;
            case SSvBattleConstants.RARITY_UC:
                this.raritySprite.spriteName = "spr_icon_rarity_uc";
                break;
            case SSvBattleConstants.RARITY_R:
                this.raritySprite.spriteName = "spr_icon_rarity_r";
                break;
            case SSvBattleConstants.RARITY_HR:
                this.raritySprite.spriteName = "spr_icon_rarity_hr";
                break;
            case SSvBattleConstants.RARITY_SR:
                this.raritySprite.spriteName = "spr_icon_rarity_sr";
                break;
            default:
                this.raritySprite.spriteName = "spr_icon_rarity_c";
                break;
            }
            this.raritySprite.gameObject.SetActive(true);
            this.raritySprite.transform.localScale = new Vector3(34, 34, 1f);
        }
    }
    public string Level { set { this.levelLabel.gameObject.SetActive(true); this.levelLabel.text = value; } }
    public string Title { set { this.titleLabel.gameObject.SetActive(true); this.titleLabel.text = value; } }

    /// <summary>
    /// Shows at most three skills and hides the remaining labels, so skillNameLabel needs at least
    /// three entries even when fewer names arrive. One name shows label 0 and hides labels 1 and 2.
    /// </summary>
    public string[] SkillNames
    {
        set
        {
            int nsize = Math.Min(value.Length, 3);
            for (int i = 0; i < nsize; i++)
            {
                this.skillNameLabel[i].gameObject.SetActive(true);
                this.skillNameLabel[i].text = value[i];
            }
            for (int i = nsize; i < 3; i++)
            {
                this.skillNameLabel[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same rule as SkillNames: up to three labels shown, three label slots required, and the
    /// levels arrive as formatted strings.
    /// </summary>
    public string[] SkillLevels
    {
        set
        {
            int nsize = Math.Min(value.Length, 3);
            for (int i = 0; i < nsize; i++)
            {
                this.skillLevelLabel[i].gameObject.SetActive(true);
                this.skillLevelLabel[i].text = value[i];
            }
            for (int i = nsize; i < 3; i++)
            {
                this.skillLevelLabel[i].gameObject.SetActive(false);
            }
        }
    }

    public string Price { set { this.priceLabel.gameObject.SetActive(true); this.priceLabel.text = value; } }
    public string AuctionCount { set { this.auctionCountLabel.gameObject.SetActive(true); this.auctionCountLabel.text = value; } }
    public string Duration { set { this.durationLabel.gameObject.SetActive(true); this.durationLabel.text = value; } }

    /// <summary>
    /// Shows the status button and picks its sprite; whether the button responds is controlled by
    /// Enabled, not here.
    /// </summary>
    public AuctionDef.ButtonType ButtonType
    {
        set
        {
            Transform parent = this.statusSprite.transform.parent;
            parent.gameObject.SetActive(true);
            switch (value)
            {
            case AuctionDef.ButtonType.Bid:
                this.statusSprite.spriteName = "btn_bid00";
                break;
            case AuctionDef.ButtonType.Cancel:
                this.statusSprite.spriteName = "btn_cancel00";
                break;
            case AuctionDef.ButtonType.Sell:
                this.statusSprite.spriteName = "btn_sell00";
                break;
            }
        }
    }

    /// <summary>
    /// Switches the NGUIWidgetSwitch on the status button, looked up on each set, so the status
    /// button object must carry that component.
    /// </summary>
    public bool Enabled
    {
        set
        {
            NGUIWidgetSwitch gs = this.statusButtonEvent.GetComponent<NGUIWidgetSwitch>();
            gs.SetActive(value);
        }
    }

    /// <summary>
    /// Blocked only toggles the overlay, and BlockedText sets its label without showing it, so a
    /// visible blocked message needs both.
    /// </summary>
    public bool Blocked { set { this.unitSetObject.SetActive(value); } }
    public string BlockedText { set { this.unitSetLabel.text = value; } }

    #region delegators

    public System.Action OnStatusButton { get; set; }
    public System.Action OnCardButton { get; set; }

    #endregion


    #region callbacks

    /// <summary>
    /// The click handlers read the delegates at click time, so the delegates can be assigned or
    /// replaced after Awake; a null delegate makes the click do nothing.
    /// </summary>
    void Awake()
    {
        this.statusButtonEvent.onClick = (GameObject go) => {
            if (this.OnStatusButton != null)
            {
                this.OnStatusButton();
            }
        };
        this.cardButtonEvent.onClick = (GameObject go) => {
            if (this.OnCardButton != null)
            {
                this.OnCardButton();
            }
        };
        // Every widget starts hidden and the status button starts switched off until the setters
        // fill the row.
        this.cardSprite.transform.parent.gameObject.SetActive(false);
        this.raritySprite.gameObject.SetActive(false);
        this.statusSprite.transform.parent.gameObject.SetActive(false);
        this.titleLabel.gameObject.SetActive(false);
        this.levelLabel.gameObject.SetActive(false);
        this.priceLabel.gameObject.SetActive(false);
        this.auctionCountLabel.gameObject.SetActive(false);
        this.durationLabel.gameObject.SetActive(false);
        for (int i = 0; i < this.skillNameLabel.Length; i++)
            this.skillNameLabel[i].gameObject.SetActive(false);
        for (int i = 0; i < this.skillLevelLabel.Length; i++)
            this.skillLevelLabel[i].gameObject.SetActive(false);
        this.Enabled = false;
        this.Blocked = false;
    }

    #endregion
}

/*
 * Drives one bingo reward button: sets its localized title from the line type, toggles clear and
 * receive visuals by a numeric state, shows one reward icon chosen from prize type and ID, and
 * forwards taps to a handler with the line type. Labels are reached through their UILabel
 * components on every set, so each referenced object must carry one.
 */
using System;
using UnityEngine;

/// <summary>報酬ボタン</summary>
public class BingoRewardButton : MonoBehaviour
{
    /// <summary>ボタンのタイトルラベル</summary>
    public GameObject TitleLabel;

    /// <summary>達成報酬の種別ラベル</summary>
    public GameObject DescriptionLabel;

    /// <summary>達成報酬の数量ラベル</summary>
    public GameObject AmountLabel;

    public UISprite ItemImage;

    public UISprite ResourceImage;

    public GameObject CardImage;
    public UITexture CardTexture;

    /// <summary>クリア済みステータス表示</summary>
    public GameObject ClearSprite;

    /// <summary>クリア済みステータスエフェクト</summary>
    public GameObject ClearedEffect;

    /// <summary>報酬受け取りボタン</summary>
    public GameObject ReceiveButton;

    /// <summary>リワードライン種別</summary>
    private int lineType;
    /// <summary>
    /// Values 0 to 3 pick the four BINGO_REWARD_TITLE keys in order; any other value is stored but
    /// leaves the title unchanged.
    /// </summary>
    public int LineType
    {
        get { return lineType; }
        set
        {
            lineType = value;
            switch (value)
            {
                case 0: Title = Localization.Localize("BINGO_REWARD_TITLE_ONE"); break;
                case 1: Title = Localization.Localize("BINGO_REWARD_TITLE_THREE"); break;
                case 2: Title = Localization.Localize("BINGO_REWARD_TITLE_FIVE"); break;
                case 3: Title = Localization.Localize("BINGO_REWARD_TITLE_ALL"); break;
            }
        }
    }

    /// <summary>ボタンタイトル</summary>
    private string Title
    {
        set { TitleLabel.GetComponent<UILabel>().text = value; }
    }

    /// <summary>報酬文言</summary>
    public string Description
    {
        set { DescriptionLabel.GetComponent<UILabel>().text = value; }
    }

    /// <summary>報酬数量説明文言</summary>
    public string Amount
    {
        set { AmountLabel.GetComponent<UILabel>().text = value; }
    }

    /// <summary>
    /// ボタン状態の切り替え
    /// 0:通常(タップ不可) 1:生きた状態(タップ可) 2:タップ可 -タップ不可
    /// </summary>
    public int State
    {
        set
        {
            // Values outside 0 to 2 change nothing. State 2 shows the effect and receive button
            // without the clear sprite and sets the button's NGUIWidgetSwitch to false; states 0
            // and 1 leave that switch as it was.
            switch (value)
            {
                case 0:
                    ClearSprite.SetActive(false);
                    ClearedEffect.SetActive(false);
                    ReceiveButton.SetActive(false);
                    break;
                case 1:
                    ClearSprite.SetActive(true);
                    ClearedEffect.SetActive(true);
                    ReceiveButton.SetActive(true);
                    break;
                case 2:
                    ClearSprite.SetActive(false);
                    ClearedEffect.SetActive(true);
                    ReceiveButton.SetActive(true);
                    var widgetSwitch = ReceiveButton.GetComponent<NGUIWidgetSwitch>();
                    widgetSwitch.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>タップ時のデリゲート</summary>
    public Action<int> OnClick
    {
        // Each assignment adds another click handler rather than replacing one, so setting it
        // twice runs both; the line type is read when the click happens, not when the handler is
        // added.
        set
        {
            // 閲覧ボタン
            UIEventListener.Get(ReceiveButton).onClick += (go) =>
                       {
                           value(lineType);
                       };
        }
    }

    /// <summary>
    /// All three images are hidden first, so at most one is shown; type 400 or 3300 with an
    /// unlisted ID ends with none visible, and any type not listed falls to the default item image.
    /// </summary>
    public void SetRewardIcon(int prizeType, int prizeID)
    {
        ItemImage.gameObject.SetActive(false);
        ResourceImage.gameObject.SetActive(false);
        CardImage.SetActive(false);

        switch (prizeType)
        {
            /// プレイヤーカード(PlayerCardDefaultList)
            case 100:
                // Card prizes load the player icon texture named from the ID, e.g. ID 42 loads
                // ic42.png; type 1900 takes the same path.
                EnableCardImage(prizeID);
                break;

            /// 大型戦闘糧食
            case 300:
                EnableItemImage("c_dxms");
                break;

            /// リソース
            case 400:
                switch (prizeID)
                {
                    // 資金
                    case 0:
                        EnableResourceImage("spr_icon_capital_l");
                        break;
                    // 石油
                    case 1:
                        EnableResourceImage("spr_icon_oil_l");
                        break;
                    // 資源
                    case 2:
                        EnableResourceImage("spr_icon_metal_l");
                        break;
                }
                break;

            /// DP（デコメーション）
            case 600:
                EnableResourceImage("spr_icon_dp");
                break;

            /// 指揮ポイント
            case 700:
                EnableResourceImage("spr_icon_cp");
                break;

            /// 行動ポイント
            case 800:
                EnableResourceImage("spr_icon_act");
                break;

            /// 演習ポイント
            case 3100:
                EnableResourceImage("spr_icon_colosseum");
                break;
            
            /// 記章
            case 1900:
                EnableCardImage(prizeID);
                break;

            /// 勲章（ランクxAか、ランクxBか）
            case 3300:
                switch (prizeID)
                {
                    case 10000:
                        EnableResourceImage("ex_icon_b");
                        break;
                    case 20000:
                        EnableResourceImage("ex_icon_a");
                        break;
                }
                break;

            // バトルカード(CardImageCalc.cs 参照)
            default:
                EnableItemImage("atush_attache_case");
                break;
        }
    }

    private void EnableResourceImage(string imageName)
    {
        ResourceImage.gameObject.SetActive(true);
        ResourceImage.spriteName = imageName;
        // MakePixelPerfect resizes the widget to the sprite's native pixel size, so icons of
        // different sizes keep their own dimensions.
        ResourceImage.MakePixelPerfect();
    }

    private void EnableItemImage(string imageName)
    {
        ItemImage.gameObject.SetActive(true);
        ItemImage.spriteName = imageName;
        ItemImage.MakePixelPerfect();
    }

    private void EnableCardImage(int id)
    {
        CardImage.SetActive(true);
        TextureLoader.Set(CardTexture, TextureUtil.Path.PLAYER_ICON, String.Format("ic{0}.png", id));
    }
}

/*
 * Shows one reward icon. Both the sprite and the card texture are hidden first, then the reward
 * type and id choose which one to show and with what image.
 */
using UnityEngine;

public class ActionEarnItem : MonoBehaviour
{
	public UISprite ItemImage;
	public GameObject CardImage;
	public UITexture CardTexture;

	public void SetRewardIcon(int prizeType, int prizeID)
	{
		if(ItemImage != null) {
			ItemImage.gameObject.SetActive(false);
		}
		if(CardImage != null) {
			CardImage.SetActive(false);
		}

		switch(prizeType) {
		case 100: //報酬タイプ:カード
			// Card rewards load ic{id}.png from the player icon path, so id 42 loads ic42.png.
			EnableCardImage(prizeID);
			break;
		case 300: //報酬タイプ:ガチャコイン
			int seriesId = DataContext.GetGachaViewTypeBaseData(prizeID);
			// Series 1 gets one coin sprite, and any other series gets the other.
			if(seriesId == 1) {
				EnableItemImage("c_silver"); //ムーンコイン
			} else {
				EnableItemImage("c_dxms");   //ダークスコイン
			}
			break;
		case 400: //報酬タイプ:アイテム
			switch(prizeID) {
			case 0: //CP
				EnableItemImage("s_capital");
				break;
			case 1: //燃料
				EnableItemImage("s_energy");
				break;
			case 2: //弾薬
				EnableItemImage("s_metal");
				break;
			default:
				EnableItemImage("atush_attache_case");
				break;
			}
			break;
		case 600: //報酬タイプ:DP
			EnableItemImage("c_dp");
			break;
		case 700: //報酬タイプ:称号コイン
			EnableItemImage("c_cp");
			break;
		case 800: //報酬タイプ:クーポン券
			EnableItemImage("action_chicket_dp");
			break;
		case 900: //報酬タイプ:アイテム
			EnableItemImage(CommonDef.ItemId2SprName(prizeID));
			break;
		case 1900: //報酬タイプ:サポーター
			EnableCardImage(prizeID);
			break;
		case 3100: //報酬タイプ:作戦行動ポイント
			EnableItemImage("atush_attache_case");
			break;
		case 3300: //報酬タイプ:バッジ
			// Badge ids other than these two leave both images hidden.
			switch(prizeID) {
			case 10000:
				EnableItemImage("badge_default");
				break;
			case 20000:
				EnableItemImage("badge_rare");
				break;
			}
			break;
		default:
			// Unlisted reward types fall back to the attache case sprite.
			EnableItemImage("atush_attache_case");
			break;
		}
	}

	private void EnableItemImage(string imageName)
	{
		// With no sprite assigned nothing is shown. MakePixelPerfect sizes the sprite to its
		// native pixel size.
		if(ItemImage == null) { return; }
		ItemImage.gameObject.SetActive(true);
		ItemImage.spriteName = imageName;
		ItemImage.MakePixelPerfect ();
	}

	private void EnableCardImage(int id)
	{
		if(CardImage == null) { return; }
		CardImage.SetActive(true);
		TextureLoader.Set(CardTexture, TextureUtil.Path.PLAYER_ICON, string.Format("ic{0}.png", id));
	}
}

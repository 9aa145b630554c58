/*
 * Shows one prize: an icon, a name and an amount. Awake hides both icon sprites, and Setup enables
 * the one matching the prize's atlas name. The labels are filled on every Setup call.
 */
using UnityEngine;

public class PrizeView : MonoBehaviour
{
	[SerializeField]
	UISprite prizeItemSprite;

	[SerializeField]
	UISprite prizeCommonIconSprite;

	[SerializeField]
	UILabel nameUiLabel;

	[SerializeField]
	UILabel amountUiLabel;

	void Awake()
	{
		prizeCommonIconSprite.enabled = false;
		prizeItemSprite.enabled = false;

	}
	// ここでは何もしない
    void Start()
    {

    }

	// ここでは何もしない
    void Update()
    {
	}

	// ここでは何もしない
	void OnDestroy()
	{
	}

	public void Setup( SSvQuestPrize prize )
	{
		var info = new QuestPrizeInfo( prize );
		Setup( info );
	}

	public void Setup( QuestPrizeInfo prizeInfo )
	{

		// Any atlas name other than these two leaves both sprites as they were. After Awake alone,
		// that means both hidden, but a sprite turned on by an earlier Setup stays on.
		switch(prizeInfo.AtlasName){
		case "icon_cmn":
			{
				prizeItemSprite.enabled = false;		
				prizeCommonIconSprite.enabled = true;
				prizeCommonIconSprite.spriteName = prizeInfo.IconSpriteName;
				break;
			}
		case "item":
			{
				prizeCommonIconSprite.enabled = false;
				prizeItemSprite.enabled = true;
				prizeItemSprite.spriteName = prizeInfo.IconSpriteName;
			break;
			}
			
		}
		nameUiLabel.text = prizeInfo.Name;
		amountUiLabel.text = ""+prizeInfo.Amount;
	}

}

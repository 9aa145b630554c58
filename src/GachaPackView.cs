/*
 * Shows one gacha pack on screen and turns its purchase buttons into play requests. Setup fills
 * the title and message and shows either one purchase button or two. It also shows the
 * box-remaining count, copies the recommendation list and restarts the page view with one page
 * more than there are recommendations. A button click passes a tuple to onPlayGacha. The page
 * callbacks create an item view per page and fill page 0 as the main banner and later pages from
 * the copied recommendations, so Setup must run before any page is activated.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GachaPackView : MonoBehaviour
{
	/*-------------------------
	 * member
	 -------------------------*/
	private int pageNum;
	/// <summary>
	/// Set by Setup; page 0 shows the main banner for this id.
	/// </summary>
	private int gachaPackId;

	/// <summary>
	/// Page n (n of 1 or more) reads entry n - 1 of this list.
	/// </summary>
	private List<SSvGachaRecomment> gachaPackRecommendList;

	[SerializeField]
	private UILabel title;
	[SerializeField]
	private UILabel message;
	[SerializeField]
	private PageView isPageView;
	[SerializeField]
	private Transform singleRoot1;
	[SerializeField]
	private UISprite buttonIcon1;
	[SerializeField]
	private GameObject buttonIcon1Frame;
	[SerializeField]
	private UILabel buttonText1_1;
	[SerializeField]
	private UILabel buttonText1_2;

	[SerializeField]
	private Transform dualRoot2;
	[SerializeField]
	private UISprite buttonIcon2;
	[SerializeField]
	private GameObject buttonIcon2Frame;
	[SerializeField]
	private UILabel buttonText2_1;
	[SerializeField]
	private UILabel buttonText2_2;
	[SerializeField]
	private UISprite buttonIcon3;
	[SerializeField]
	private GameObject buttonIcon3Frame;
	[SerializeField]
	private UILabel buttonText3_1;
	[SerializeField]
	private UILabel buttonText3_2;

	[SerializeField]
	private GachaPackItemView itemPrefab;
	[SerializeField]
	private GameObject scrollArrowObj;

	[SerializeField]
	private UILabel boxRemain;
	[SerializeField]
	private GameObject isBox;

	public UIEventListener lineUp;
	public UIEventListener btnEvent1;
	public UIEventListener btnEvent2;
	public UIEventListener btnEvent3;
	/// <summary>
	/// Tuple items are the pack id, 0 or 1 for the first or second draw option, the pay type, the
	/// ticket type, and whether the cost was affordable when Setup ran.
	/// </summary>
	public Action<Tuple<int, int, int, int, bool>> onPlayGacha;

	/// <summary>
	/// Called with the recommendation index (page - 1), and its result goes to SetupHighlight; if
	/// it is unset, -1 is passed instead.
	/// </summary>
	public System.Func<int, int> getMaxLevelAction;

	/*-------------------------
	 * get/set
	 -------------------------*/
	public int GachaPackId
	{
		get { return gachaPackId; }
	}

	public PageView IsPageView
	{
		get { return this.isPageView; }
	}

	/*-------------------------
	 * method
	 -------------------------*/
	private void Awake()
	{

	}

	/** 起動
	 */
	private void Start()
	{

	}

	/** 更新
	 */
	private void Update()
	{

	}

	/** 破棄
	 */
	private void OnDestroy()
	{

	}

	public void Setup(SSvGachaPack gachaPack)
	{
		if (gachaPack != null)
		{
			this.gachaPackId = gachaPack.id;
			this.title.text = gachaPack.name;
			this.message.text = gachaPack.message;

			// Buttons are configured only for SALE_START and SALE; other statuses leave both roots
			// in their previous state.
			switch (gachaPack.status)
			{
			case SSvGachaPack.Status.SALE_START:
			case SSvGachaPack.Status.SALE:
				// A g2_type of 0 means only one draw option, so btnEvent1 shows the g1 values.
				// Otherwise btnEvent2 (index 0) shows the g1 values and btnEvent3 (index 1) shows
				// the g2 values.
				if (gachaPack.g2_type == 0)
				{
					if (singleRoot1 != null)
					{
						this.singleRoot1.gameObject.SetActive(true);
						this.SetupButton(this.btnEvent1, (int)gachaPack.id, 0, buttonIcon1, this.buttonIcon1Frame, (int)gachaPack.g1_type,
							this.buttonText1_1, this.buttonText1_2, gachaPack.g1_multi_num, gachaPack.g1_point, gachaPack.g1_ticket_name, gachaPack.g1_ticket_type, (int)gachaPack.ticket_num);
					}

					if (dualRoot2 != null)
					{
						this.dualRoot2.gameObject.SetActive(false);
					}
				}
				else
				{
					if (dualRoot2 != null)
					{
						this.dualRoot2.gameObject.SetActive(true);

						this.SetupButton(this.btnEvent2, (int)gachaPack.id, 0, buttonIcon2, this.buttonIcon2Frame, (int)gachaPack.g1_type,
							this.buttonText2_1, this.buttonText2_2, gachaPack.g1_multi_num, gachaPack.g1_point, gachaPack.g1_ticket_name, gachaPack.g1_ticket_type, (int)gachaPack.ticket_num);
						this.SetupButton(this.btnEvent3, (int)gachaPack.id, 1, buttonIcon3, this.buttonIcon3Frame, (int)gachaPack.g2_type,
							this.buttonText3_1, this.buttonText3_2, gachaPack.g2_multi_num, gachaPack.g2_point, gachaPack.g2_ticket_name, gachaPack.g2_ticket_type, (int)gachaPack.ticket_num);
					}

					if (singleRoot1 != null)
					{
						this.singleRoot1.gameObject.SetActive(false);
					}
				}
				break;
			default:
				//do nothing
				break;
			}
		}

		// The box, page and tutorial steps below all read the pack, so a null pack leaves them
		// untouched.
		if (gachaPack == null)
		{
			return;
		}

		//箱ガチャ対応
		if (gachaPack.is_box != 0)
		{
			this.isBox.gameObject.SetActive(true);

			// The count is appended directly after the localized prefix, with no separator.
			this.boxRemain.text = string.Format("{0}{1}", Localization.Localize("GASHA_BOX_REMAIN"), gachaPack.box_remain.ToString());
		}
		else
		{
			this.isBox.gameObject.SetActive(false);
			this.boxRemain.text = string.Empty;
		}


		//ピックアップガチャ対応
		this.pageNum = gachaPack.recommend_list.Length;
		if (this.pageNum > 0)
		{
			//矢印表示
			this.scrollArrowObj.SetActive(true);
		}
		else
		{
			//矢印非表示
			this.scrollArrowObj.SetActive(false);
		}

		this.gachaPackRecommendList = new List<SSvGachaRecomment>(this.pageNum);
		foreach (var item in gachaPack.recommend_list)
		{
			gachaPackRecommendList.Add(item);
		}

		isPageView.Setup (null);
		isPageView.onSetupPage = SetupPage;
		isPageView.onActivatePage = ActivatePage;
		// Page 0 is the main banner, so 3 recommendations give 4 pages.
		isPageView.Restart ((this.pageNum + 1)/*Top=1*/, 0);

		//チュートリアル対応
		if (TutorialManager.IsTutorial)
		{
			//跳ねる矢印
			ObjectUtils.Instantiate<UISprite>("Assets/Resources/Prefabs/Gacha/guide_mask_of_gasha_img.prefab", this.gameObject.transform, "guide_mask_of_gasha_img");

			//ラインナップボタン
			ObjectUtils.Instantiate<UISprite>("Assets/Resources/Prefabs/Gacha/guide_mask_of_lineup_btn.prefab", this.gameObject.transform, "guide_mask_of_lineup_btn");

			//ガチャを引くボタン
			if (TutorialManager.IsGashaEnd)
			{
				// The play-button guide mask appears only once TutorialManager.IsGashaEnd is true.
				ObjectUtils.Instantiate<UISprite>("Assets/Resources/Prefabs/Gacha/guide_mask_of_play_gasha_btn.prefab", this.gameObject.transform, "guide_mask_of_play_gasha_btn");
			}
		}
	}

	/// <summary>
	/// The total cost is price times multi, e.g. 300 × 10 = 3000. Pay types 3 and 4 check it
	/// against the player's cp or dp, type 2 checks it against ticketNum, and type 1 hides the
	/// frame. Any other type leaves the sprite null, the text as the ticket name, the frame
	/// unchanged and the button enabled.
	/// </summary>
	private void SetupButton(UIEventListener listener, int gachaId, int index, UISprite icon, GameObject iconFrame, int payType, UILabel label, UILabel label2, int multi, int price, string ticketName, int ticketType, int ticketNum)
	{
		int totalValue = price * multi;

		string icon_sprite_name = null;
		string txt = ticketName;
		bool isEnable = true;
		switch (payType)
		{
		case 3: //cp
			iconFrame.gameObject.SetActive(true);
			icon_sprite_name = "spr_icon_cp";
			txt = totalValue.ToString();
			// isEnable is fixed here and is not refreshed when resources change until Setup runs
			// again.
			isEnable = totalValue <= PlayerContext.resource.cp;
			break;
		case 4: //dp
			iconFrame.gameObject.SetActive(true);
			icon_sprite_name = "spr_icon_dp";
			txt = totalValue.ToString();
			isEnable = totalValue <= PlayerContext.resource.dp;
			break;
		case 2: //medal
			iconFrame.gameObject.SetActive(true);
			icon_sprite_name = "spr_icon_coin_medal";
			txt = Localization.Localize("GASHA_TICKET_COUNT").Replace("[TICKET_01]", ticketName).Replace("[COUNT_01]", totalValue.ToString());
			isEnable = totalValue <= ticketNum;
			break;
		case 1:
			iconFrame.gameObject.SetActive(false);
			break;
		}

		icon.spriteName = icon_sprite_name;
		label.text = txt;
		label2.text = Localization.Localize("GASHA_MULTI").Replace("[MULTI_01]", multi.ToString());
		if (listener != null)
		{
			// Assigning onClick rather than adding replaces the previous handler, so calling Setup
			// again does not stack play requests.
			listener.onClick = delegate (GameObject obj) {
				if (this.onPlayGacha != null)
				{
					onPlayGacha(new Tuple<int, int, int, int, bool>(gachaId, index, payType, ticketType, isEnable));
				}
			};
		}
	}

	private void SetupPage(int page, Transform container)
	{
		// Each page container gets one item view; UpdatePage fills it later.
		ObjectUtils.Instantiate<GachaPackItemView>(itemPrefab, container, null);
	}
		
	private void ActivatePage(int page, Transform container)
	{
		UpdatePage (page, container);
	}

	/// <summary>
	/// Every GachaPackItemView under the container is filled the same way; ActivatePage ignores the
	/// returned false.
	/// </summary>
	private bool UpdatePage(int page, Transform container)
	{
		//  Get
		GachaPackItemView[] views = container.GetComponentsInChildren<GachaPackItemView> ();

		foreach (var view in views)
		{
			//ピックアップガチャ対応
			if (page == 0)
			{
				//0なら常設
				view.SetupMainBanner(page, this.gachaPackId);
			}
			else
			{
				//ハイライト
				int maxLv = -1;
				if (getMaxLevelAction != null)
				{
					// For page 3 this asks for index 2 and uses recommendation entry 2.
					maxLv = getMaxLevelAction(page - 1);
				}
				view.SetupHighlight(page, this.gachaPackRecommendList[page -1], maxLv);
			}
		}

		return false;
	}
}

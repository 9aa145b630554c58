/*
 * Fills one row of the card exchange list from an exchange item and runs the exchange flow started
 * from that row. Setup writes the card image, name, stats, limits and coin cost, and wires the
 * row's two buttons to the detail dialog and the confirm dialog. The confirm path checks the
 * exchange limit and the coin balance, then opens ExchangeConfirmDialog. On OK it asks the
 * controller to send the request, and the controller's reply arrives in callback_RequestExchange.
 * CardItem is the shared state of that flow: it is set while a confirm dialog is open or a request
 * is pending, and cleared on cancel, close, error or completion, so a second tap on the same row
 * does nothing meanwhile.
 */
using System;
using UnityEngine;

public class ExchangeCardItemView : MonoBehaviour
{
	/// <summary>
	/// Localized name of the coin kind (badge or rare badge) for the last confirm attempt, put into
	/// the confirm and error captions.
	/// </summary>
	private string 
		m_ItemKind = string.Empty;               //アイテムの種類.

	[SerializeField]
	private UITexture
		m_Tex_CardImage;                        //カード画像.

	[SerializeField]
	private UILabel
		m_Lbl_CardName,                         //カード名.
		m_Lbl_Status1Name,                      //ステータス1名前.
		m_Lbl_Status1Max,                       //ステータス1最大.
		m_Lbl_Status1Val,                       //ステータス1値.
		m_Lbl_Status2Name,                      //ステータス2名前.
		m_Lbl_Status2Max,                       //ステータス2最大.
		m_Lbl_Status2Val,                       //ステータス2値.
		m_Lbl_Status3Name,                      //ステータス3名前.
		m_Lbl_Status3Max,                       //ステータス3最大.
		m_Lbl_Status3Val,                       //ステータス3値.
		m_Lbl_Status4Name,                      //ステータス4名前.
		m_Lbl_Status4Max,                       //ステータス4最大.
		m_Lbl_Status4Val,                       //ステータス4値.
		m_Lbl_Status5Name,                      //ステータス5名前.
		m_Lbl_Status5Max,                       //ステータス5最大.
		m_Lbl_Status5Val,                       //ステータス5値.
		m_Lbl_Status6Name,                      //ステータス6名前.
		m_Lbl_Status6Max,                       //ステータス6最大.
		m_Lbl_Status6Val,                       //ステータス6値.
		m_Lbl_Status7Name,                      //ステータス7名前.
		m_Lbl_Status7Max,                       //ステータス7最大.
		m_Lbl_Status7Val,                       //ステータス7値.
		m_Lbl_Level,							//レベル/レベル最大【名前】
		m_Lbl_LevelVal,                         //レベル/レベル最大【レベル】.
		m_Lbl_Cost,								//コスト/レベル最大【名前】
		m_Lbl_CostVal,                          //コスト/レベル最大【レベル】.
		m_Lbl_SLevel,                           //性格レベル名前.
		m_Lbl_SLevelVal,                        //性格レベル.
		m_Lbl_Description,                      //カード情報.
		m_Lbl_ExchangeLimit,                    //引換可能枚数.
		m_Lbl_ExchangeItemKind,                 //引換アイテムの種類
		m_Lbl_ExchangeItemNum,                  //引き換えに必要なアイテム数.
		m_Lbl_ExchangeTerm;                     //引き換え期間.

	[SerializeField]
	private UISprite
		m_Spr_ExchangeItemKind;                 //引換アイテムの種類バッジ画像.

	[SerializeField]
	private UIEventListener
		m_Event_CardDetail,                     //カードのイベント.
		m_Event_Exchange;                       //交換ボタンのイベント.

	/// <summary>
	/// Owner of the request and of the busy state; set by each Setup and needed before any button
	/// handler runs.
	/// </summary>
	private ExchangeController m_Controller { get; set; }          //自身の持つコントローラ.
	/// <summary>
	/// List position passed in by Setup; copied to the controller's CardItemIndex after a
	/// successful exchange, so the list can reload at the same place.
	/// </summary>
	public int Index { get; private set; }                      //自分の番号.
	public int ExchangeId { get; private set; }                 //交換対象のID.
	/// <summary>
	/// Non-null while this row's exchange flow is in progress; OpenExchangeConfirmDialog returns at
	/// once when it is set, and callback_RequestExchange reads the exchanged item from here.
	/// </summary>
	public SSvExchangeCardItem CardItem { get; set; }           //カードのアイテム.
	/// <summary>
	/// Guards the OK handler so a repeated OK press does not send a second request while the first
	/// one is being handled.
	/// </summary>
	private bool m_ConfirmClosing;
	/// <summary>
	/// Coin count needed and coin count held, recorded from the item by the last confirm attempt.
	/// </summary>
	private int m_Use;
	private int m_Has;

	public ButtonCallbackExchange ExchangeButtonCallback { get; set; }           //交換ボタンのコールバック.
	public Action<SSvExchangeCardItem> DetailButtonCallback { get; set; }        //詳細ボタンのコールバック.
	public delegate void ButtonCallbackExchange(SSvExchangeCardItem cardItem);

	void Start()
	{
	}

	//--------------------.
	// セットアップ.
	//--------------------.
	public void Setup(SSvExchangeCardItem item, ExchangeController controller, int index)
	{
		Index = index;
		m_Controller = controller;
		ExchangeId = item.common.id;

		// Handlers are assigned with = rather than +=, so calling Setup again on the same view
		// replaces the old handlers and their captured item instead of stacking them.
		m_Event_CardDetail.onClick = (GameObject go) =>
		{
			OpenCardDetailDialog(item);                                                                 //カード詳細ダイアログのオープン.
		};

		m_Event_Exchange.onClick = go =>
		{
			OpenExchangeConfirmDialog(item);                                                    //引き換え確認ダイアログのオープン.
		};

		// Without a texture the whole per-type block is skipped, but the limit, description and
		// coin labels below are still filled.
		if (m_Tex_CardImage != null)
		{
			// card_type 0, 1 and 2 are mobile suit, pilot and supporter, the same order as
			// ExchangeCardView.CardType used by OpenCardDetailDialog.
			if (item.common.card_type == 0)
			{
				// The image path is built from the card's id, e.g. mid 123 gives a path ending in
				// ms_l_123.png.
				string file = string.Format(
					"Assets/Application/Textures/Cards/L/MS/ms_l_{0}.png",
					item.monster.mid);

				TextureLoader.SetFullPath(
					m_Tex_CardImage,
					file,
					() =>
					{
					});
				//モビルスーツ.

				SSvMobileSuitBaseData mobileSuit = DataContext.GetMobileSuitBaseData(item.monster.mid);
				string rarity_name = string.Empty;
				// Rarities 0 to 4 map to C, UC, R, HR and SR; any other value leaves rarity_name
				// empty, so the name label starts with a lone space.
				switch (mobileSuit.rarity)
				{
					case 0:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_C");
						break;
					case 1:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_UC");
						break;
					case 2:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_R");
						break;
					case 3:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_HR");
						break;
					case 4:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_SR");
						break;
				}

				//カード名.
				m_Lbl_CardName.text = rarity_name + " " + mobileSuit.name;

				//各ステータスにおいてMAXを超えた場合、有効桁数を1桁下げて表示する
				int ATKN_E3 = ParamValue.MakeTextBasePoint(item.monster_lvmax.atkn_e3);
				int ATKF_E3 = ParamValue.MakeTextBasePoint(item.monster_lvmax.atkf_e3);
				int DEF_E3 = ParamValue.MakeTextBasePoint(item.monster_lvmax.def_e3);
				int AGI_E3 = ParamValue.MakeTextBasePoint(item.monster_lvmax.agi_e3);
				int SIE_E3 = ParamValue.MakeTextBasePoint(item.monster_lvmax.sie_e3);
				int INI_E3 = ParamValue.MakeTextBasePoint(item.monster_lvmax.ini_e3);

				//HP.
				m_Lbl_Status1Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_HP");
				m_Lbl_Status1Max.text = Localization.instance.Get("EXCHANGE_MAX");
				// HP is shown as the raw value, while the other six stats go through
				// MakeTextBasePoint first.
				m_Lbl_Status1Val.text = string.Format("{0}", item.monster_lvmax.max_hp);

				//格闘.
				m_Lbl_Status2Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_ATTACK_SHORT_RANGE");
				m_Lbl_Status2Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status2Val.text = string.Format("{0}", ATKN_E3);

				//射撃.
				m_Lbl_Status3Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_ATTACK_LONG_RANGE");
				m_Lbl_Status3Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status3Val.text = string.Format("{0}", ATKF_E3);

				//防御.
				m_Lbl_Status4Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_DEFENSE");
				m_Lbl_Status4Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status4Val.text = string.Format("{0}", DEF_E3);

				m_Lbl_Status5Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_AGILITY");
				m_Lbl_Status5Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status5Val.text = string.Format("{0}", AGI_E3);

				m_Lbl_Status6Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_SIEGE");
				m_Lbl_Status6Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status6Val.text = string.Format("{0}", SIE_E3);

				m_Lbl_Status7Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_INTELLIGENCE");
				m_Lbl_Status7Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status7Val.text = string.Format("{0}", INI_E3);

				//レベル.
				m_Lbl_Level.gameObject.SetActive(true);
				m_Lbl_LevelVal.gameObject.SetActive(true);
				m_Lbl_LevelVal.text = item.monster_lvmax.lv.ToString();

				//コスト.
				m_Lbl_Cost.gameObject.SetActive(true);
				m_Lbl_CostVal.gameObject.SetActive(true);
				m_Lbl_CostVal.text = mobileSuit.cost.ToString();

				//性格レベル.
				m_Lbl_SLevel.gameObject.SetActive(false);
				m_Lbl_SLevelVal.gameObject.SetActive(false);
			}
			else if (item.common.card_type == 1)
			{
				//パイロット.
				string file = string.Format(
					"Assets/Application/Textures/Cards/L/PL/pl_l_{0}.png",
					item.pilot.pid);

				TextureLoader.SetFullPath(
					m_Tex_CardImage,
					file,
					() =>
					{
					});

				SSvPilotBaseData pilot = DataContext.GetPilotBaseData(item.pilot.pid);
				string rarity_name = string.Empty;
				switch (pilot.rarity)
				{
					case 0:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_C");
						break;
					case 1:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_UC");
						break;
					case 2:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_R");
						break;
					case 3:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_HR");
						break;
					case 4:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_SR");
						break;
				}

				//カード名.
				m_Lbl_CardName.text = rarity_name + " " + pilot.name;

				int ATKN_E3 = item.pilot_lvmax.atkn_e3;
				int ATKF_E3 = item.pilot_lvmax.atkf_e3;
				int DEF_E3 = item.pilot_lvmax.def_e3;
				int INI_E3 = item.pilot_lvmax.ini_e3;
				int AGI_E3 = item.pilot_lvmax.agi_e3;

				//格闘センス.
				m_Lbl_Status1Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_GRAPPLE_SENSE");
				m_Lbl_Status1Max.text = Localization.instance.Get("EXCHANGE_MAX");
				// Pilot stats are divided by 1000 and cut to one decimal: 12345 * 0.01 = 123.45,
				// floored to 123, times 0.1 gives 12.3, shown as "12.3 " with a trailing space.
				m_Lbl_Status1Val.text = string.Format("{0:0.0} ", ((Mathf.Floor(ATKN_E3 * 0.01f)) * 0.1f));

				//射撃センス.
				m_Lbl_Status2Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_SHOOTING_SENSE");
				m_Lbl_Status2Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status2Val.text = string.Format("{0:0.0} ", ((Mathf.Floor(ATKF_E3 * 0.01f)) * 0.1f));

				m_Lbl_Status3Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_ENDURANCE");
				m_Lbl_Status3Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status3Val.text = string.Format("{0:0.0} ", ((Mathf.Floor(DEF_E3 * 0.01f)) * 0.1f));

				m_Lbl_Status4Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_ABILITY");
				m_Lbl_Status4Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status4Val.text = string.Format("{0:0.0} ", ((Mathf.Floor(INI_E3 * 0.01f)) * 0.1f));

				m_Lbl_Status5Name.text = Localization.instance.Get("EXCHANGE_STATUS_TYPE_REACTION");
				m_Lbl_Status5Max.text = Localization.instance.Get("EXCHANGE_MAX");
				m_Lbl_Status5Val.text = string.Format("{0:0.0} ", ((Mathf.Floor(AGI_E3 * 0.01f)) * 0.1f));

				// Pilots use five stat rows; rows 6 and 7 are blanked so text left from an earlier
				// Setup on this view does not remain.
				m_Lbl_Status6Name.text = string.Empty;
				m_Lbl_Status6Max.text = string.Empty;
				m_Lbl_Status6Val.text = string.Empty;

				m_Lbl_Status7Name.text = string.Empty;
				m_Lbl_Status7Max.text = string.Empty;
				m_Lbl_Status7Val.text = string.Empty;

				//レベル.
				m_Lbl_Level.gameObject.SetActive(true);
				m_Lbl_LevelVal.gameObject.SetActive(true);
				m_Lbl_LevelVal.text = item.pilot_lvmax.lv.ToString();

				//コスト.
				m_Lbl_Cost.gameObject.SetActive(false);
				m_Lbl_CostVal.gameObject.SetActive(false);

				//性格レベル.
				m_Lbl_SLevel.gameObject.SetActive(false);
				m_Lbl_SLevelVal.gameObject.SetActive(false);
			}
			else if (item.common.card_type == 2)
			{
				//支援攻撃.
				string file = string.Format(
					"Assets/Application/Textures/Cards/L/SP/sp_l_{0}.png",
					item.supporter.sid);

				TextureLoader.SetFullPath(
					m_Tex_CardImage,
					file,
					() =>
					{
					});

				SSvSupporterBaseData supporter = DataContext.GetSupporterBaseData(item.supporter.sid);
				string rarity_name = string.Empty;
				switch (supporter.rarity)
				{
					case 0:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_C");
						break;
					case 1:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_UC");
						break;
					case 2:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_R");
						break;
					case 3:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_HR");
						break;
					case 4:
						rarity_name = Localization.instance.Get("EXCHANGE_RARITY_SR");
						break;
				}

				//カード名.
				m_Lbl_CardName.text = rarity_name + " " + supporter.name;
				//スキル.
				m_Lbl_Status1Name.text = Localization.instance.Get("EXCHANGE_LEARNING_SKILL");
				m_Lbl_Status1Max.text = Localization.instance.Get("EXCHANGE_MAX");
				// The supporter's first row shows how many skills it has, by putting skl.Length
				// into the [VALUE_01] placeholder; e.g. three skills put 3 in its place.
				m_Lbl_Status1Val.text = Localization.instance.Get("EXCHANGE_LEARNING_SKILL_NUM").
					Replace("[VALUE_01]", item.supporter.skl.Length.ToString());

				// Only row 1 is used for supporters, so rows 2 to 7 are blanked.
				m_Lbl_Status2Name.text = string.Empty;
				m_Lbl_Status2Max.text = string.Empty;
				m_Lbl_Status2Val.text = string.Empty;

				m_Lbl_Status3Name.text = string.Empty;
				m_Lbl_Status3Max.text = string.Empty;
				m_Lbl_Status3Val.text = string.Empty;

				m_Lbl_Status4Name.text = string.Empty;
				m_Lbl_Status4Max.text = string.Empty;
				m_Lbl_Status4Val.text = string.Empty;

				m_Lbl_Status5Name.text = string.Empty;
				m_Lbl_Status5Max.text = string.Empty;
				m_Lbl_Status5Val.text = string.Empty;

				m_Lbl_Status6Name.text = string.Empty;
				m_Lbl_Status6Max.text = string.Empty;
				m_Lbl_Status6Val.text = string.Empty;

				m_Lbl_Status7Name.text = string.Empty;
				m_Lbl_Status7Max.text = string.Empty;
				m_Lbl_Status7Val.text = string.Empty;

				//レベル.
				m_Lbl_Level.gameObject.SetActive(false);
				m_Lbl_LevelVal.gameObject.SetActive(false);

				//コスト.
				m_Lbl_Cost.gameObject.SetActive(false);
				m_Lbl_CostVal.gameObject.SetActive(false);

				//性格レベル.
				m_Lbl_SLevel.gameObject.SetActive(true);
				m_Lbl_SLevelVal.gameObject.SetActive(true);
				m_Lbl_SLevelVal.text = item.supporter.lv_max.ToString() + "/" + item.supporter.lv_max.ToString();

			}
			else
			{
				//何にも該当しなかった場合
			}
		}

		//引き換え可能枚数.
		if (item.common.limit_get_num == 0)
		{
			// A limit of 0 means no limit and shows a fixed text; otherwise the label reads
			// obtained/limit, e.g. 2 of 5 gives "2/5".
			m_Lbl_ExchangeLimit.text = Localization.instance.Get("EXCHANGE_LIMIT_NOTING");
		}
		else
		{
			m_Lbl_ExchangeLimit.text = item.common.cur_get_num.ToString() + "/" + item.common.limit_get_num.ToString();
		}

		//カード情報.
		m_Lbl_Description.text = item.common.msg_info;

		//引き換えアイテム.
		if (item.common.need_coin_id == 10000)
		{
			//バッジ.
			m_Lbl_ExchangeItemKind.text = Localization.instance.Get("EXCHANGE_NEED_ITEM").Replace(
				"[TYPE_01]",
				Localization.instance.Get("EXCHANGE_BADGE"));
			// need_coin_id 10000 selects the badge caption and the sprite "ex_icon_b"; any other
			// id selects the rare badge and "ex_icon_a", the same sprites ExchangeConfirmDialog
			// uses for Means.Badge and Means.BadgeRare.
			m_Spr_ExchangeItemKind.spriteName = "ex_icon_b";
		}
		else
		{
			//レアバッジ.
			m_Lbl_ExchangeItemKind.text = Localization.instance.Get("EXCHANGE_NEED_ITEM").Replace(
				"[TYPE_01]",
				Localization.instance.Get("EXCHANGE_RARE_BADGE"));
			m_Spr_ExchangeItemKind.spriteName = "ex_icon_a";
		}

		m_Lbl_ExchangeItemNum.text = item.common.need_coin_num.ToString();

		//引き換え期間.
		m_Lbl_ExchangeTerm.text = item.common.str_limit_dt;
	}

	//--------------------.
	// 値の丸め.
	//--------------------.
	private float RoundValue(int val)
	{
		// Same scaling as the pilot stat labels: 2500 becomes floor(25.0) * 0.1 = 2.5.
		return ((Mathf.Floor(val * 0.01f)) * 0.1f);
	}

	public void SafeDestroyInstance(ref GameObject instance)
	{
		// Destroys the object and clears the caller's variable through ref; a null reference is
		// left as it is.
		if (instance != null)
		{
			UnityEngine.GameObject.Destroy(instance);
			instance = null;
		}
	}

	//--------------------.
	// 引き換え確認ダイアログのオープン.
	//--------------------.
	private void OpenExchangeConfirmDialog(SSvExchangeCardItem item)
	{
		// No new exchange starts while the controller reports a connection in progress.
		if (m_Controller.ConnectFlg)
		{
			return;
		}

		// A flow already running for this row, with a dialog open or a request pending, blocks a
		// second one.
		if (CardItem != null) return;
		int useExchange = item.common.need_coin_num;
		int hasExchange = item.common.cur_coin_num;
		if (item.common.need_coin_id == 10000)
		{
			//バッジ.
			m_ItemKind = Localization.instance.Get("EXCHANGE_BADGE");
		}
		else
		{
			//レアバッジ.
			m_ItemKind = Localization.instance.Get("EXCHANGE_RARE_BADGE");
		}

		m_Use = useExchange;
		m_Has = hasExchange;

		if (item.common.limit_get_num != 0)
		{
			// With a non-zero limit, reaching it (e.g. 5 of 5) shows the no-more message and stops
			// before the coin check.
			if (item.common.cur_get_num >= item.common.limit_get_num)
			{
				//交換回数オーバー.
				SimpleDialog.Open(Localization.Localize("EXCHANGE_NO_MORE"), "overlay");
				//シングルトンではないCardItemをリセットする
				CardItem = null;
				return;
			}
		}

		//引き換えバッジ数は足りているか?
		if (useExchange <= hasExchange)
		{
			// The exchange goes ahead only when held coins cover the cost: needing 10 with 10 held
			// passes, while 9 held falls through to the error dialog.
			string itemName = string.Empty;

			if (item.common.card_type == 0)
			{
				//モビルスーツ.
				SSvMobileSuitBaseData mobileSuit = DataContext.GetMobileSuitBaseData(item.monster.mid);
				itemName = mobileSuit.name;
			}
			else if (item.common.card_type == 1)
			{
				//パイロット.
				SSvPilotBaseData pilot = DataContext.GetPilotBaseData(item.pilot.pid);
				itemName = pilot.name;
			}
			else if (item.common.card_type == 2)
			{
				//サポーター.
				SSvSupporterBaseData supporter = DataContext.GetSupporterBaseData(item.supporter.sid);
				itemName = supporter.name;
			}
			// caption1 puts the coin kind and the cost into the top template; caption2 puts in the
			// card name, which stays empty for an unknown card_type.
			string caption1 = Localization.instance.Get("EXCHANGE_CONFIRM_MESSAGE_TOP").Replace(
									  "[TYPE_01]", m_ItemKind).Replace(
										  "[VALUE_01]", useExchange.ToString());
			string caption2 = Localization.instance.Get("EXCHANGE_CONFIRM_MESSAGE_BOTTOM").Replace(
									  "[ITEM_01]", itemName);

			//引き換えが可能な場合.
			ExchangeConfirmDialog.Means means =
				(item.common.need_coin_id == 10000)
					? ExchangeConfirmDialog.Means.Badge : ExchangeConfirmDialog.Means.BadgeRare;
			// Open already sets okEvent.onClick to disable the dialog's events; the += below adds
			// the request handler after it.
			var exchangeConfirm = ExchangeConfirmDialog.Open(
				"overlay", caption1, caption2, useExchange, hasExchange, means);

			//正しい入力がされてokButtonを押した場合に実行.
			exchangeConfirm.okEvent.onClick += _ =>
			{
				exchangeConfirm.DisableEvents(true);

				Action closeDialog = () =>
				{
					exchangeConfirm.Close();
					m_ConfirmClosing = false;

					//シングルトンではないCardItemをリセットする
					CardItem = null;
				};
				// The first OK sends the request through the controller, with
				// callback_RequestExchange as the reply handler. A true return closes the dialog
				// and resets the guard; false closes it through closeDialog, which also clears
				// CardItem. After either branch CardItem is set back to the item, so the callback
				// can read it.
				if (!m_ConfirmClosing)
				{
					m_ConfirmClosing = true;
					if (m_Controller.RequestExchange(
							 item.common.id,
							 callback_RequestExchange))
					{
						exchangeConfirm.Close();
						m_ConfirmClosing = false;
					}
					else
					{
						closeDialog();
					}
				}

				//シングルトンではないので、CardItemはインスタンス周りが破棄されるまで保持しておく.
				CardItem = item;
			};

			// Cancel and close both clear CardItem so the row accepts a new tap.
			exchangeConfirm.cancelEvent.onClick += _ =>
			{
				//シングルトンではないCardItemをリセットする
				CardItem = null;
			};
			exchangeConfirm.onClose = () =>
			{
				CardItem = null;
			};
			// Set once the dialog is open, which marks the flow as running for the guard at the
			// top.
			CardItem = item;
		}
		else
		{
			//引き換えが不可能な場合.
			string caption = Localization.Localize("EXCHANGE_ERR_MESSAGE").Replace("[TYPE_01]", m_ItemKind);
			// With too few coins, an error naming the coin kind is shown and the flow ends.
			SimpleDialog.Open(caption, "overlay");
			CardItem = null;
			return;
		}
	}

	//--------------------.
	// 交換リクエストコールバック.
	//--------------------.
	private void callback_RequestExchange(bool success)
	{
		// On success the result dialog is built from CardItem, which must still hold the exchanged
		// item here; on failure only CardItem is cleared.
		if (success)
		{
			//成功の場合は、交換結果ダイアログを開く

			string itemName;
			if (CardItem.common.need_coin_id == 10000)
			{
				//バッジ.
				itemName = Localization.instance.Get("EXCHANGE_BADGE");
			}
			else
			{
				//レアバッジ.
				itemName = Localization.instance.Get("EXCHANGE_RARE_BADGE");
			}

			// Both labels name the coin kind, and caption2 below puts each into its own line of
			// the same pattern.
			string useType = Localization.Localize("EXCHANGE_USE_TYPE").Replace(
				"[TYPE_01]", itemName);
			string possessionType = Localization.Localize("EXCHANGE_POSSESSION_TYPE").Replace(
				"[TYPE_01]", itemName);

			string itemTypeName = string.Empty;

			if (CardItem.common.card_type == 0)
			{
				//モビルスーツ.
				SSvMobileSuitBaseData mobileSuit = DataContext.GetMobileSuitBaseData(CardItem.monster.mid);
				itemTypeName = mobileSuit.name;
			}
			else if (CardItem.common.card_type == 1)
			{
				//パイロット.
				SSvPilotBaseData pilot = DataContext.GetPilotBaseData(CardItem.pilot.pid);
				itemTypeName = pilot.name;
			}
			else if (CardItem.common.card_type == 2)
			{
				//サポーター.
				SSvSupporterBaseData supporter = DataContext.GetSupporterBaseData(CardItem.supporter.sid);
				itemTypeName = supporter.name;
			}

			string caption1 =
				Localization.Localize("EXCHANGE_CONGRATULATIONS_MESSAGE").Replace("[ITEM_01]", itemTypeName);
			// The remaining count is worked out here from the item's values before the exchange,
			// e.g. 30 held minus 10 needed shows 20.
			string caption2 = Localization.Localize("EXCHANGE_DISP_PATTERN").Replace(
									  "[TYPE_01]", useType).Replace(
										  "[VALUE_01]", CardItem.common.need_coin_num.ToString()) + "\n"
							  + Localization.Localize("EXCHANGE_DISP_PATTERN").Replace(
								  "[TYPE_01]", possessionType).Replace(
									  "[VALUE_01]", (CardItem.common.cur_coin_num - CardItem.common.need_coin_num).ToString());

			var execResult = ExchangeResultDialog.Open("ui_fore", caption1, caption2);
			execResult.okEvent.onClick += _ =>
			{
				execResult.Close();
			};

			// When the result dialog closes, the controller refreshes resources, cards and other
			// data, brings the card tab to the front and clears ConnectFlg, which both dialog
			// openers in this view check.
			execResult.onClosed = () =>
			{
				//交換の結果を取得してアイテムの情報を最新状態にする。
				m_Controller.UpdateResource();
				m_Controller.UpdateCardInformation();
				m_Controller.UpdateOtherInformation();
				//カードタブを最上位に.
				m_Controller.ExchangeView.ChangeTab(ExchangeView.ExchangeTabType.Card);
				m_Controller.ConnectFlg = false;
			};

			// カレントインデックスを保存しておく
			m_Controller.CardItemIndex = Index;
			// CardItemIndex has just been set to this row's Index so that ExchangeCardView.Reload
			// can start the list there.
			CardItem = null;
		}
		else
		{
			//通信に失敗した場合
			CardItem = null;
			return;
		}
	}

	//--------------------.
	// カード詳細ダイアログのオープン.
	//--------------------.
	private void OpenCardDetailDialog(SSvExchangeCardItem cardItem)
	{
		if (m_Controller.ConnectFlg)
		{
			return;
		}
		// The int cast lets card_type match the CardType values MS = 0, PILOT = 1 and SUPPORTER =
		// 2; any other value opens nothing.
		switch ((int)cardItem.common.card_type)
		{
			case (int)ExchangeCardView.CardType.MS:
				{
					CardUtils.ShowMSSimpleDetail(cardItem.monster, false);
				}
				break;
			case (int)ExchangeCardView.CardType.PILOT:
				{
					CardUtils.ShowPilotSimpleDetail(cardItem.pilot, false);
				}
				break;
			case (int)ExchangeCardView.CardType.SUPPORTER:
				{
					CardUtils.ShowSupportSimpleDetail(cardItem.supporter, false);
				}
				break;
			default:
				break;
		}
	}
}

/*
 * Fills one row of the battle-report list, with one Setup overload for regular battle reports and
 * one for daily battles. The regular overload first builds orderList, which maps display slots to
 * indices in nation_list so the player's nation lands in the first slot. It then hides every
 * emblem, texture, win mark and banner, and shows only what fits battle_type and the nation count.
 * Last, it marks the outcome: winner, draw or in progress. The row's click goes to ReportMain, and
 * for regular reports only when the player's nation took part or there is no nation list.
 */
using UnityEngine;

public class ReportItem : MonoBehaviour
{
	#region memver
	// 国魔法陣
	private enum NationMartPos
	{
		/// <summary>
		/// Slot indices, used both to index m_ObjNation, m_TexNation and m_ObjWin and as the values
		/// stored in orderList.
		/// </summary>
		LEFT = 0,
		RIGHT,
		CENTER,
		RIGHT_FINAL,
	}
	// デイリー戦
	public enum SprDailyItem //スプライト番号位置
	{
		/// <summary>
		/// Member names are sprite names. The daily Setup turns daily_type into a name with
		/// Enum.GetName, so 0 gives "none".
		/// </summary>
		none = 0,
		spr_item_mon,
		spr_item_tue,
		spr_item_wed,
		spr_item_thu,
		spr_item_fri,
		spr_item_sat,
		spr_item_sun,
	}

	/// <summary>
	/// One emblem plate per slot of the four-nation display, walked in the same order as orderList.
	/// </summary>
	[System.Serializable]
	public class EnemyInfo
	{
		public string name;
		public UISprite SprPlate;
		public UITexture TexNation;
		public GameObject ObjWin;
	}

	#region SerializeField
	// パネル
	[SerializeField]
	private GameObject m_PanelDefault;

	// パネル
	[SerializeField]
	private GameObject m_PanelDaily;

	// パネル
	[SerializeField]
	private GameObject m_PanelQuest;

	// バナー
	[SerializeField]
	private GameObject m_ObjWarLarge;

	// バナー
	[SerializeField]
	private GameObject m_ObjWarSmall;

	// 戦闘名
	[SerializeField]
	private UILabel m_BattleName;

	// 日時
	[SerializeField]
	private UILabel m_Date;

	// ランク
	[SerializeField]
	private UILabel m_Rank;

	// 国章
	[SerializeField]
	private GameObject[] m_ObjNation;

	// 勝率
	[SerializeField]
	private GameObject[] m_ObjWin;

	// 敵情報
	[SerializeField]
	private EnemyInfo[] m_EnemyInfo;

	[SerializeField]
	private UISprite m_SprMissionNow;

	[SerializeField]
	private UISprite m_SprMissionEnd;

	[SerializeField]
	private UISprite m_SprOutbreak;

	[SerializeField]
	private UISprite m_SprJoin;

	[SerializeField]
	private UISprite m_SprDraw;

	[SerializeField]
	private UISprite m_Plate;

	[SerializeField]
	private UISprite m_SprVs;

	[SerializeField]
	private UISprite m_DailyType;

	[SerializeField]
	private UIEventListener m_Item;

	[SerializeField]
	private GameObject m_LvIcon;

	[SerializeField]
	private GameObject m_Panel;

	[SerializeField]
	private UITexture[] m_TexNation;

	#endregion


	#endregion

	/// <summary>
	/// 戦報の初期化
	/// </summary>
	/// <param name="report">戦報</param>
	public void Setup(SSvBattleReportBattleList report)
	{
		// A null report returns early and leaves the row as it was.
		if (report == null)
		{
			return;
		}

		// Stays 0 when nation_list is null, which is the quest-style row handled below.
		int battleCountry = 0;
		if (report.nation_list != null)
			battleCountry = report.nation_list.Length;

		//1つでも自分の国が含まれていればバックエンド側で以下の指定列になる
		int[] orderList;
		// orderList starts as the identity [0,1,2,3]. If the player's nation is found, its index
		// and slot 0 swap. Example: nation_list [7,8,9,5] with player nation 9 at index 2 gives
		// [2,1,0,3], so slot 0 shows 9 and slot 2 shows 7. If the player's nation is absent, the
		// identity order stays.
		if (battleCountry == 4)
		{
			int defaultPos = 0;
			orderList = new int[] { (int)NationMartPos.LEFT, (int)NationMartPos.RIGHT, (int)NationMartPos.CENTER, (int)NationMartPos.RIGHT_FINAL };
			foreach (int nation in report.nation_list)
			{
				if(nation == PlayerContext.nationID)
				{
					int originValue = orderList[defaultPos];
					orderList[defaultPos] = 0;
					orderList[(int)NationMartPos.LEFT] = originValue;
					break;
				}
				defaultPos++;
			}
		}
		else
		{
			//4国戦より多くの人数が戦ってるとしても、表示上4国までしか出さないのでその保護
			orderList = new int[] { (int)NationMartPos.LEFT, (int)NationMartPos.RIGHT };
			// With two or more nations, only indices 0 and 1 are used, and they are reversed when
			// the player's nation is second, e.g. [4,6] with player 6 gives [1,0]. With zero or
			// one nation, orderList becomes [0,0].
			if (battleCountry > 1)
			{
				if (report.nation_list[(int)NationMartPos.RIGHT] == PlayerContext.nationID)
				{
					orderList = new int[] { (int)NationMartPos.RIGHT, (int)NationMartPos.LEFT };
				}
			}
			else
			{
				//1人で戦う場合右側に自分を出したいので
				orderList[1] = (int)NationMartPos.LEFT;
			}
		}

		// 初期化
		m_Panel.SetActive(true);
		// Every panel is hidden first, so exactly the one chosen below is shown.
		m_PanelDefault.SetActive(false);
		m_PanelDaily.SetActive(false);
		m_PanelQuest.SetActive(false);
		m_LvIcon.SetActive(false);

		if (report.nation_list != null)
		{
			m_PanelDefault.SetActive(true);
			m_LvIcon.SetActive(true);
			// The handler is cleared first, so the row is clickable only if the loop finds the
			// player's nation in nation_list.
			m_Item.parameter = null;
			m_Item.onClick = null;

			foreach (int nation in report.nation_list)
			{
				if (nation == PlayerContext.nationID)
				{
					m_Item.parameter = report;
					m_Item.onClick = ReportMain.Instance.OnClickReportItem;
					break;
				}
			}
		}
		else
		{
			// Rows without a nation list use the quest panel and are always clickable.
			m_PanelQuest.SetActive(true);
			m_Item.parameter = report;
			m_Item.onClick = ReportMain.Instance.OnClickReportItem;
		}


		// Types 1, 2 and 5 show the raw name. Others use the localized template with a one-based
		// part number: separate_idx 0 gives "1".
		if (report.battle_type == 2 || report.battle_type == 1 || report.battle_type == 5)
		{
			m_BattleName.text = report.name;
		}
		else
		{
			m_BattleName.text = Localization.instance.Get("WAR_REPORT_BATTLE_NAME").Replace("[NAME_01]", report.name).Replace("[NAME_02]", (report.separate_idx + 1).ToString());
		}

		// 日時
		m_Date.text = Localization.instance.Get("WAR_REPORT_FROM_TO").Replace("[VALUE_01]", report.begin_date.Replace("-", "/")).Replace("[VALUE_02]", report.end_date.Replace("-", "/"));

		// ランク
		if (report.battle_type != 2 && report.battle_type != 5)
		{
			// The rank label is not written for types 2 and 5.
			m_Rank.text = Localization.instance.Get("WAR_REPORT_RANK") + Localization.instance.Get("WAR_REPORT_FROM_TO").Replace("[VALUE_01]", report.rank_min.ToString()).Replace("[VALUE_02]", report.rank_max.ToString());
		}

		//プレート表示刷新
		int k = 0;
		// Resets every plate to the neutral emblem and hides it. The first plate uses the
		// full-size sprite and the rest use the "_s" variant.
		foreach (EnemyInfo enemy in m_EnemyInfo)
		{
			enemy.SprPlate.spriteName = k == 0 ? "spr_emblem_normal" : "spr_emblem_normal_s";
			enemy.SprPlate.gameObject.SetActive(false);
			enemy.TexNation.gameObject.SetActive(false);
			enemy.ObjWin.SetActive(false);
			k++;
		}

		// 国旗
		foreach (GameObject nation in m_ObjNation)
		{
			// Nation emblems go back to the normal sprite and are hidden together with their
			// textures, win marks and the VS sprite. The branches below turn back on only what
			// they need.
			UISprite spr = nation.GetComponent<UISprite>();
			if (spr != null)
			{
				spr.spriteName = "spr_emblem_normal";
			}
			nation.gameObject.SetActive(false);
		}

		foreach (UITexture tex in m_TexNation)
		{
			tex.gameObject.SetActive(false);
		}

		// 勝利マーク
		foreach (GameObject win in m_ObjWin)
		{
			win.SetActive(false);
		}

		m_SprVs.gameObject.SetActive(false);

		// 国旗
		if (report.battle_type == 1)
		{
			// Types 1 and 2 are checked before the nation count, so they always show a single
			// centre emblem. Type 1 takes nation_list[0] and type 2 takes the player's own nation.
			// The icon file name is the id appended to a fixed prefix.
			m_ObjNation[(int)NationMartPos.CENTER].SetActive(true);
			m_TexNation[(int)NationMartPos.CENTER].gameObject.SetActive(true);
			TextureLoader.Set(m_TexNation[(int)NationMartPos.CENTER], TextureUtil.Path.NATION_ICON, "em_ic_90000" + report.nation_list[0] + ".png");
		}
		else if (report.battle_type == 2)
		{
			m_ObjNation[(int)NationMartPos.CENTER].gameObject.SetActive(true);
			m_TexNation[(int)NationMartPos.CENTER].gameObject.SetActive(true);
			TextureLoader.Set(m_TexNation[(int)NationMartPos.CENTER], TextureUtil.Path.NATION_ICON, "em_ic_90000" + PlayerContext.nationID.ToString() + ".png");
		}
		else if (battleCountry == 4)
		{
			// Four nations: plate k2 shows nation_list[orderList[k2]], so the player's nation
			// appears on the first plate. The RIGHT_FINAL emblem object is also shown.
			m_SprVs.gameObject.SetActive(true);

			m_ObjNation[(int)NationMartPos.RIGHT_FINAL].gameObject.SetActive(true);

			int k2 = (int)NationMartPos.LEFT;
			foreach (EnemyInfo enemy in m_EnemyInfo)
			{
				enemy.SprPlate.gameObject.SetActive(true);
				enemy.TexNation.gameObject.SetActive(true);
				TextureLoader.Set(enemy.TexNation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + report.nation_list[orderList[k2]] + ".png");
				k2++;
			}
		}
		//ウォーズ
		else if (report.battle_type == 5)
		{
			// Type 5 shows team icons 1 and 2 instead of nation ids, left and right.
			m_SprVs.gameObject.SetActive(true);
			for (int i = 0; i < 2; i++)
			{
				m_ObjNation[i].gameObject.SetActive(true);
				m_TexNation[i].gameObject.SetActive(true);
				//国旗ではなくチーム旗
				TextureLoader.Set(m_TexNation[i], TextureUtil.Path.TEAM_ICON, "tm_ic_10000000" + (i + 1).ToString() + ".png");
			}
		}
		else if (battleCountry >= 2)
		{
			// Two or more nations, not four and not type 1, 2 or 5: left and right show
			// nation_list[orderList[0]] and nation_list[orderList[1]].
			m_SprVs.gameObject.SetActive(true);
			for (int i = 0; i < 2; i++)
			{
				m_ObjNation[i].gameObject.SetActive(true);
				m_TexNation[i].gameObject.SetActive(true);
				TextureLoader.Set(m_TexNation[i], TextureUtil.Path.NATION_ICON, "em_ic_90000" + report.nation_list[orderList[i]] + ".png");
			}
		}
		else if (battleCountry == 1)
		{
			// A single nation shows the player's nation in the centre, not nation_list[0].
			m_ObjNation[(int)NationMartPos.CENTER].gameObject.SetActive(true);
			m_TexNation[(int)NationMartPos.CENTER].gameObject.SetActive(true);
			TextureLoader.Set(m_TexNation[(int)NationMartPos.CENTER], TextureUtil.Path.NATION_ICON, "em_ic_90000" + PlayerContext.nationID.ToString() + ".png");
		}

		// バナー
		m_ObjWarLarge.SetActive(report.battle_type == 0);
		m_ObjWarSmall.SetActive(report.battle_type == 3);

		m_SprDraw.gameObject.SetActive(false);
		m_SprOutbreak.gameObject.SetActive(false);
		m_SprMissionNow.gameObject.SetActive(false);
		m_SprMissionEnd.gameObject.SetActive(false);

		// An unfinished battle shows the in-progress sprite for types 1 and 2 and the outbreak
		// sprite otherwise. Outside the four-nation layout, all emblems turn yellow.
		if (report.is_battle_fin != 1) // 戦闘状態
		{
			// 勃発
			if (report.battle_type == 1 || report.battle_type == 2)
			{
				m_SprMissionNow.gameObject.SetActive(true);
			}
			else
			{
				m_SprOutbreak.gameObject.SetActive(true);
			}

			if (battleCountry != 4)
			{
				// エンブレム切り替え
				foreach (GameObject nation in m_ObjNation)
				{
					UISprite spr = nation.GetComponent<UISprite>();
					if (spr != null)
					{
						spr.spriteName = "spr_emblem_yellow";
					}
				}
			}
		}
		else
		{
			if (battleCountry == 4)
			{
				// Finished four-nation battle: any plate whose nation equals win_nation_id turns
				// blue and shows its win mark. If no plate matches, the draw sprite is shown.
				bool draw = true;
				int k2 = 0;
				foreach (EnemyInfo enemy in m_EnemyInfo)
				{
					if (report.win_nation_id == report.nation_list[orderList[k2]])
					{

						enemy.SprPlate.spriteName = k2 == 0 ? "spr_emblem_blue" : "spr_emblem_blue_s";
						enemy.ObjWin.SetActive(true);
						draw = false;
					}
					k2++;
				}

				if (draw)
				{
					m_SprDraw.gameObject.SetActive(true);
				}
			}
			else if (report.battle_type == 1 || report.battle_type == 2 )
			{
				// Finished types 1 and 2 have no opponent slot, so only the centre emblem turns
				// blue and the mission-end sprite appears.
				m_ObjNation[(int)NationMartPos.CENTER].GetComponent<UISprite>().spriteName = "spr_emblem_blue";
				m_SprMissionEnd.gameObject.SetActive(true);
			}
			else if (report.battle_type == 5)
			{
				//ウォーズの場合player_sideが入ってる
				if (report.win_nation_id == report.player_side)
				{
					// Type 5 compares win_nation_id with player_side and treats the left slot as
					// the player's side. Example: player_side 2 with win_nation_id 2 marks left;
					// win 1 marks right; win 0 is a draw.
					m_ObjNation[(int)NationMartPos.LEFT].GetComponent<UISprite>().spriteName = "spr_emblem_blue";
					m_ObjNation[(int)NationMartPos.RIGHT].GetComponent<UISprite>().spriteName = "spr_emblem_normal";
					m_ObjWin[(int)NationMartPos.LEFT].SetActive(true);
				}
				else if (report.win_nation_id != 0 && report.win_nation_id != report.player_side)
				{
					m_ObjNation[(int)NationMartPos.LEFT].GetComponent<UISprite>().spriteName = "spr_emblem_normal";
					m_ObjNation[(int)NationMartPos.RIGHT].GetComponent<UISprite>().spriteName = "spr_emblem_blue";
					m_ObjWin[(int)NationMartPos.RIGHT].SetActive(true);
				}
				else
				{
					m_ObjNation[(int)NationMartPos.LEFT].GetComponent<UISprite>().spriteName = "spr_emblem_normal";
					m_ObjNation[(int)NationMartPos.RIGHT].GetComponent<UISprite>().spriteName = "spr_emblem_normal";
					m_SprDraw.gameObject.SetActive(true);
				}
			}
			else
			{
				// The winner is matched against the nation actually shown in each slot through
				// orderList. If neither matches, including a win_nation_id of 0, the result is a
				// draw.
				if (report.win_nation_id == report.nation_list[orderList[(int)NationMartPos.LEFT]])
				{
					m_ObjNation[(int)NationMartPos.LEFT].GetComponent<UISprite>().spriteName = "spr_emblem_blue";
					m_ObjNation[(int)NationMartPos.RIGHT].GetComponent<UISprite>().spriteName = "spr_emblem_normal";
					m_ObjWin[(int)NationMartPos.LEFT].SetActive(true);
				}
				else if (report.win_nation_id == report.nation_list[orderList[(int)NationMartPos.RIGHT]])
				{
					m_ObjNation[(int)NationMartPos.LEFT].GetComponent<UISprite>().spriteName = "spr_emblem_normal";
					m_ObjNation[(int)NationMartPos.RIGHT].GetComponent<UISprite>().spriteName = "spr_emblem_blue";
					m_ObjWin[(int)NationMartPos.RIGHT].SetActive(true);
				}
				else
				{
					m_ObjNation[(int)NationMartPos.LEFT].GetComponent<UISprite>().spriteName = "spr_emblem_normal";
					m_ObjNation[(int)NationMartPos.RIGHT].GetComponent<UISprite>().spriteName = "spr_emblem_normal";
					m_SprDraw.gameObject.SetActive(true);
				}
			}
		}

		// The joined mark shows when flag_join is 1, and always for type 2.
		m_SprJoin.gameObject.SetActive((report.flag_join == 1 || report.battle_type == 2) ? true : false);
	}

	public void Setup(SSvBattleReportDailyBattle report)
	{
		if (report == null)
		{
			return;
		}

		// 初期化
		m_Panel.SetActive(true);
		m_PanelDefault.SetActive(false);
		m_PanelDaily.SetActive(true);
		m_LvIcon.SetActive(false);

		m_BattleName.text = report.name;
		// begin_dt and end_dt go through TimeUtil into date-time strings, then into the same
		// from–to template as regular rows.
		m_Date.text = Localization.instance.Get("WAR_REPORT_FROM_TO").Replace("[VALUE_01]", TimeUtil.Date2String(TimeUtil.GetDateTime(report.begin_dt, true), TimeUtil.DATE_TYPE.DATETIME)).Replace("[VALUE_02]", TimeUtil.Date2String(TimeUtil.GetDateTime(report.end_dt, true), TimeUtil.DATE_TYPE.DATETIME));

		// daily_type picks the sprite through the enum name, e.g. 3 gives "spr_item_wed". A value
		// outside the enum makes Enum.GetName return null.
		m_DailyType.spriteName = System.Enum.GetName(typeof(SprDailyItem), report.daily_type);

		// Daily rows always show the joined mark and are always clickable, using the daily click
		// handler.
		m_SprJoin.gameObject.SetActive(true);

		m_Item.parameter = report;
		m_Item.onClick = ReportMain.Instance.OnClickDialyReportItem;

	}

}

/*
 * Fills in the battle result summary screen: the battle-area image and number, and one panel for
 * each nation with its name, rank, score and share of the total score. A result with exactly four
 * nations uses the four-slot final panel; any other count shows at most the first two slots on the
 * two-slot panel. Create builds the prefab the first time and only runs Init again on later calls;
 * either way the callback passed in runs once, at the end of Init.
 */
using UnityEngine;
using System;

/// <summary>
/// 戦果画面（赤・青　100%）
/// </summary>
public class FinResultTop : SingletonBase<FinResultTop>
{
	//
	// 構造体定義
	//
	[Serializable]
	public class Reports
	{
		/// <summary>
		/// Widgets of one nation slot; slot i is filled from
		/// nation_result[FinResultManager.idx[i]], so that index table sets the display order.
		/// </summary>
		public string	name;
		public UITexture	m_TexIcon;
		public UILabel	m_TxtNationName;		// 国名、領主名
		public UILabel	m_TxtPoint;				// 戦果
		public UILabel	m_TxtRanking;			// 順位
		public GameObject	m_ColNation;		// 国カラー用のオブジェクト
	}


	[SerializeField]
	private UITexture			m_TexChief;
	[SerializeField]
	private UILabel				m_TxtAreaNum;

	[SerializeField]
	private GameObject			m_ObjReportPanel;
	[SerializeField]
	private GameObject			m_ObjReportFinalPanel;

	[SerializeField]
	private Reports[]			m_Report;
	[SerializeField]
	private Reports[]			m_ReportFinal;

	[SerializeField]
	private UISprite[]			m_SprWinLose2;
	[SerializeField]
	private UISprite[]			m_SprWinLose2_Ef;
	[SerializeField]
	private UISprite[]			m_SprWinLose4;
	[SerializeField]
	private UISprite[]			m_SprWinLose4_Ef;
	
	[SerializeField]
	private NationColored[]		m_ColNation;

	private System.Action		m_Delegate;


	void Start()
	{
	}

	void Update()
	{
	}


	public static bool Create(System.Action callback)
	{
		if (SingletonBase<FinResultTop>.Instance == null)
		{
			UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
			UIManager.Instantiate("Assets/Resources/Prefabs/Report/ui_fin_result_report_red.prefab", "ui", UIAnchor.Side.Center, FinResultManager.Center);
			SingletonBase<FinResultTop>.Instance.m_Delegate = callback;
			SingletonBase<FinResultTop>.Instance.Init();
			UIManager.EndGroup();
		}
		else
		{
			SingletonBase<FinResultTop>.Instance.m_Delegate = callback;
			SingletonBase<FinResultTop>.Instance.Init();
		}
		return(true);
	}

	void Init()
	{
		// Shared accents use the winner's colour, or the player's own nation colour when
		// win_nation_id is not positive.
		if (FinResultMain.Connector.BattleFinResult.win_nation_id > 0)
		{
			foreach(NationColored nationColored in m_ColNation)
			{
				nationColored.SetColor(FinResultMain.Connector.BattleFinResult.win_nation_id);
			}
		}
		else
		{
			foreach(NationColored nationColored in m_ColNation)
			{
				nationColored.SetColor(PlayerContext.nationID);
			}
		}
		
		// battle_area is converted to a member name of the ground or space enum, and that name
		// plus ".png" is the texture file. Area types other than 0 and 1 leave the texture
		// unchanged.
		if(FinResultMain.Connector.BattleFinResult.battle_area_type == 0)
		{
			// 戦地
			TextureLoader.Set(m_TexChief, TextureUtil.Path.WAR_AREA, Enum.GetName(typeof(FinResultMain.TexNameGround), FinResultMain.Connector.BattleFinResult.battle_area) + ".png");
		}
		else if(FinResultMain.Connector.BattleFinResult.battle_area_type == 1)
		{
			// 宙域
			TextureLoader.Set(m_TexChief, TextureUtil.Path.WAR_AREA, Enum.GetName(typeof(FinResultMain.TexNameSpace), FinResultMain.Connector.BattleFinResult.battle_area) + ".png");
		}
		// separate_idx is zero-based, so 0 is shown as 1.
		m_TxtAreaNum.text = Localization.instance.Get("WAR_RESULT_AREA_LABEL").Replace("[VALUE_01]", (FinResultMain.Connector.BattleFinResult.separate_idx + 1).ToString());
		
		Reports[] report;
		int cnt;
		
		// 4領主対決
		if (FinResultMain.Connector.BattleFinResult.nation_result.Length == 4)
		{
			cnt = Mathf.Min(4, FinResultMain.Connector.BattleFinResult.nation_result.Length);
			m_ObjReportPanel.SetActive(false);
			m_ObjReportFinalPanel.SetActive(true);
		}
		else
		{
			cnt = Mathf.Min(2, FinResultMain.Connector.BattleFinResult.nation_result.Length);
			m_ObjReportFinalPanel.SetActive(false);
			m_ObjReportPanel.SetActive(true);
		}
		
		// 総獲得スコアが0なら％表記を0にする。
		long totalScore = 0;
		// The total is the sum of the first cnt entries and is the base for each slot's
		// percentage.
		for (int i = 0; i < cnt; i++)
		{
			totalScore += FinResultMain.Connector.BattleFinResult.nation_result[i].score;
		}
		
		for (int i = 0; i < cnt; i++)
		{
			if (FinResultMain.Connector.BattleFinResult.nation_result.Length == 4)
			{
				report = m_ReportFinal;
				// When there is no winner, only the four-slot entries ranked 1 get the draw
				// sprite. In the two-slot layout every slot gets it.
				if (FinResultMain.Connector.BattleFinResult.win_nation_id == 0 && FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[i]].rank == 1)
				{
					//このIDの引き分け
					m_SprWinLose4[i].spriteName = "spr_draw";
					m_SprWinLose4_Ef[i].spriteName = "spr_draw_ef";
				}
			}
			else
			{
				report = m_Report;
				if (FinResultMain.Connector.BattleFinResult.win_nation_id == 0)
				{
					//このIDの引き分け
					m_SprWinLose2[i].spriteName = "spr_draw";
					m_SprWinLose2_Ef[i].spriteName = "spr_draw_ef";
				}
			}
			
			// 国ﾃﾞｰﾀ
			int nation_id = FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[i]].key;
			NationColored[] nc = report[i].m_ColNation.GetComponentsInChildren<NationColored>();
			if (nc != null)
			{
				foreach (NationColored nationColored in nc)
				{
					nationColored.SetColor(nation_id);
				}
			}
			report[i].m_TxtNationName.text = DataContext.GetNationBaseData(FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[i]].key, FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[i]].nation_detail_id).name;
			// Some layouts have no rank label, so it is filled only when one is assigned.
			if (report[i].m_TxtRanking != null)
			{
				report[i].m_TxtRanking.text = Localization.instance.Get("WAR_RESULT_RANKING_LABEL").Replace("[VALUE_01]", FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[i]].rank.ToString());
			}
			// A zero total would divide by zero, so the fixed text "0(0%)" is shown instead.
			if (totalScore <= 0)
			{
				report[i].m_TxtPoint.text = "0(0%)";
			}
			else
			{
				// The percentage uses integer division and rounds down; for example, scores 1 and
				// 2 out of 3 show 33% and 66%.
				report[i].m_TxtPoint.text = string.Format("{0:#,0}({1:D0}%)", FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[i]].score, FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[i]].score * 100 / totalScore);
			}
			TextureLoader.Set(report[i].m_TexIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000" + DataContext.GetNationBaseData(FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[i]].key).id + ".png");
		}
		
		if(m_Delegate != null)
		{
			m_Delegate();
			m_Delegate = null;
		}
	}
}

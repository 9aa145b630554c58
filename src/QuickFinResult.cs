/*
 * Builds the quick-battle result screen in two team slots from
 * FinResultMain.Connector.BattleQuickFinResult. Create instantiates the prefab in the detail
 * group, hides its root and sets the per-frame Procedure to WaitLoad. Once the response exists,
 * Init fills the slots, the creation callback fires once and the procedure moves to Process.
 */
using System;
using System.Linq;
using UnityEngine;

public class QuickFinResult : SingletonBase<QuickFinResult>
{
	/// <summary>
	/// The member names serve as localization keys. Init looks one up by slot index, so slot 0
	/// always shows the player label and slot 1 the enemy label.
	/// </summary>
	private enum TeamName
	{
		BATTLE_QUICK_TEAM_PLAYER,
		BATTLE_QUICK_TEAM_ENEMY
	}

	[Serializable]
	private class Players
	{
		public string name;
		public UITexture TexIcon;
		public UILabel TxtRank;
		public UILabel TxtName;
		public UILabel TxtRecord;
	}

	[Serializable]
	private class Nations
	{
		public string name;
		public UITexture TexIcon;
		public UILabel TxtNationName;
		public UILabel TxtPoint;
		public UISprite SprWinLose;
		public Players[] Players;
		public NationColored[] ColNation;
	}

	#region シリアライズ変数

	[SerializeField]
	private GameObject m_MainRoot;

	[SerializeField]
	private Nations[] m_Nation;

	#endregion

	#region 変数

	private System.Action m_Delegate;

	private Procedure m_Proc = new Procedure();

	#endregion

	#region プロパティ

	#endregion

	#region メソッド

	private void Start()
	{
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	/// <summary>生成</summary>
	public static void Create(System.Action dlgt)
	{
		if (Instance == null)
		{
			int groupID = UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
			var parent = UIManager.Instantiate(
				"Assets/Resources/Prefabs/Report/ui_fin_result_report_quick.prefab",
				"ui",
				UIAnchor.Side.Center,
				FinResultManager.Center);
			UIManager.EndGroup();

			Instance.m_MainRoot.SetActive(false);
			Instance.m_Delegate = dlgt;

			BgCommon.title.text = Localization.instance.Get("WAR_REPORT_BUTTON_END_OF_WAR_REPORT");

			Instance.m_Proc.Func = Instance.WaitLoad;
		}
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
	}

	/// <summary>ロード待ち</summary>
	private void WaitLoad()
	{
		if (FinResultMain.Connector.BattleQuickFinResult != null)
		{
			Init();

			if (m_Delegate != null)
			{
				m_Delegate();
				m_Delegate = null;
			}

			m_Proc.Func = Process;
		}
	}

	/// <summary>初期化</summary>
	private void Init()
	{
		var res = FinResultMain.Connector.BattleQuickFinResult;

		// 戦力表示順
		int[] idx;
		// The result whose side equals join_side goes to slot 0, e.g. join_side matching
		// nation_result[1].side gives {1, 0}.
		if(res.nation_result[1].side == res.join_side)
		{
			idx = new[] { 1, 0 };
		}
		else
		{
			idx = new[] { 0, 1 };
		}

		// 表示
		for (int k = 0; k < Mathf.Min(2, m_Nation.Length); k++)
		{
			// Colors and team icons follow the slot number rather than the data, so slot 0 always
			// uses color 1 and tm_ic_100000001.png.
			foreach(var t in m_Nation[k].ColNation)
				t.SetColor(k + 1);

			m_Nation[k].TxtNationName.text = Localization.instance.Get(System.Enum.GetName(typeof(TeamName), k));
			m_Nation[k].SprWinLose.spriteName = 
				res.win_side == res.nation_result[idx[k]].side ? "spr_win" : "spr_lose";
			m_Nation[k].SprWinLose.MakePixelPerfect();

			TextureLoader.Set(m_Nation[k].TexIcon, TextureUtil.Path.TEAM_ICON, "tm_ic_10000000" + (k + 1).ToString() + ".png");

			m_Nation[k].TxtPoint.text = res.nation_result[idx[k]].point.ToString("#,0");

			// 選手表示
			for (int i = 0; i < Mathf.Min(m_Nation[k].Players.Length, res.nation_result[idx[k]].player_list.Length); i++)
			{
				// The rows run to whichever is shorter, the UI slots or player_list, so surplus
				// players are not shown and surplus slots keep their prefab content.
				TextureLoader.Set(m_Nation[k].Players[i].TexIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000" + res.nation_result[idx[k]].player_list[i].nation_id + ".png");
				m_Nation[k].Players[i].TxtRank.text = res.nation_result[idx[k]].player_list[i].rank.ToString();
				m_Nation[k].Players[i].TxtName.text = res.nation_result[idx[k]].player_list[i].user_name.ToString();
				// The record template receives wins, losses and draws; [VALUE_01] is not replaced
				// here.
				m_Nation[k].Players[i].TxtRecord.text = Localization.instance.Get("WAR_RESULT_RECORD_STATUS")
					.Replace("[VALUE_02]", res.nation_result[idx[k]].player_list[i].total_win.ToString())
					.Replace("[VALUE_03]", res.nation_result[idx[k]].player_list[i].total_lose.ToString())
					.Replace("[VALUE_04]", res.nation_result[idx[k]].player_list[i].total_even.ToString());
			}
		}

		// 表示開始
		m_MainRoot.SetActive(true);

		SeManager.PlaySE(SeManager.Cue.SE_7130);
	}

	/// <summary>メイン処理</summary>
	private void Process()
	{
	}
	#endregion
}

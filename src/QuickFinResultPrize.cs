/*
 * Fills the personal prize tab of the quick-battle result from the already loaded
 * BattleQuickFinResult. Create instantiates the prefab in the detail group and runs Init
 * immediately, so the data must already be present; the manager only wires the tabs after its own
 * load wait. Init writes the player's rank and record, the reward scores and ranks, and the
 * ranking prize text, then fires the callback once.
 */
using UnityEngine;

public class QuickFinResultPrize : SingletonBase<QuickFinResultPrize>
{
	#region シリアライズ変数
	[SerializeField]
	private UILabel m_TxtRank;
	[SerializeField]
	private UILabel m_TxtRecord;
	[SerializeField]
	private UILabel m_TotalScore;
	[SerializeField]
	private UILabel m_TotalRank;
	[SerializeField]
	private UILabel m_AtkScore;
	[SerializeField]
	private UILabel m_AtkRank;
	[SerializeField]
	private UILabel m_DefScore;
	[SerializeField]
	private UILabel m_DefRank;
	[SerializeField]
	private UILabel m_DefeatScore;
	[SerializeField]
	private UILabel m_DefeatRank;
	[SerializeField]
	private UILabel m_PersonalPrize;
	#endregion

	#region 定数

	#endregion

	#region 変数
	private System.Action m_Delegate;
	#endregion

	#region プロパティ
	#endregion

	#region メソッド

	void Start()
	{

	}

	void Update()
	{

	}

	public static bool Create(System.Action callback)
	{
		// Returns false without creating anything when SingletonBase<FinResultPrize>.Instance is
		// set.
		if (SingletonBase<FinResultPrize>.Instance != null)
			return false;
		
		// ナビゲーションのグループを指定
		int groupID = UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));

		UIManager.Instantiate(
			"Assets/Resources/Prefabs/Report/ui_fin_result_prize_quick.prefab",
			"ui",
			UIAnchor.Side.Center,
			QuickFinResultManager.Center);

		UIManager.EndGroup();

		Instance.m_Delegate = callback;
		Instance.Init();

		return true;
	}

	private void Init()
	{
		BattleQuickFinResultResponse res = FinResultMain.Connector.BattleQuickFinResult;
		
		// The player's entry is found first in the result for join_side and then by userID; if
		// either is missing, the rank and record labels keep their prefab text.
		var AppRes = System.Array.Find(res.nation_result, t => t.side == res.join_side);

		if (AppRes != null)
		{
			var PersRes = System.Array.Find(AppRes.player_list, t => t.user_id == PlayerContext.userID);

			if (PersRes != null)
			{
				// 戦歴
				m_TxtRank.text = PersRes.rank_after.ToString();
				m_TxtRecord.text = Localization.instance.Get("WAR_RESULT_RECORD_STATUS")
					.Replace("[VALUE_02]", PersRes.total_win.ToString())
					.Replace("[VALUE_03]", PersRes.total_lose.ToString())
					.Replace("[VALUE_04]", PersRes.total_even.ToString());
			}

		}

		// ポイント
		m_TotalScore.text = res.reward.total_score.ToString();
		m_TotalRank.text = res.reward.total_rank.ToString();
		m_AtkScore.text = res.reward.atk_score.ToString();
		m_AtkRank.text = res.reward.atk_rank.ToString();
		m_DefScore.text = res.reward.def_score.ToString();
		m_DefRank.text = res.reward.def_rank.ToString();
		m_DefeatScore.text = res.reward.defeat_score.ToString();
		m_DefeatRank.text = res.reward.defeat_rank.ToString();

		// isReward chooses between the prize list and the platoon message, which is used when
		// bonus_personal is null or has no prizes.
		bool isReward = false;
		// ランキング報酬
		if (res.reward.bonus_personal != null && res.reward.bonus_personal.prizes.Length > 0)
		{
			isReward = true;
			// The header reuses the defeat rank label's text, then each prize is appended on its
			// own line with its name and count.
			m_PersonalPrize.text = Localization.instance.Get("WAR_RESULT_PERSONAL_RANKING_MESSAGE")
				.Replace("[VALUE_01]", m_DefeatRank.text);
			foreach (var prize in res.reward.bonus_personal.prizes)
			{
				m_PersonalPrize.text +=
					"\n" + Localization.instance.Get("WAR_RESULT_PRIZE_ITEM")
					.Replace("[ITEM_01]", prize.name)
					.Replace("[VALUE_01]", prize.num.ToString());
			}
		}
		if (!isReward)
			m_PersonalPrize.text = Localization.instance.Get("WAR_RESULT_PLATOON_RANKING_MESSAGE");

		// The callback fires at the end of Init, inside Create itself.
		if (m_Delegate != null)
		{
			m_Delegate();
			m_Delegate = null;
		}
	}
	#endregion

	#region コールバック

	#endregion
}

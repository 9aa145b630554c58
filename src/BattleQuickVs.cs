/*
 * Shows the VS screen before a quick battle. Init stores the battle schedule in
 * PlayerContext.warInfo, splits the teams into the player's side (left) and the enemy (right), and
 * feeds each list to its scroll panel. Update counts m_CountDown down, and at zero moves to the
 * field map just as the sortie button does.
 */
using System;
using UnityEngine;

public class BattleQuickVs : MonoBehaviour
{
	// 階級名
	[SerializeField]
	private UILabel m_TxtRank;

	// 対戦種類名
	[SerializeField]
	private UILabel m_TxtBattleType;

	// 味方ロール一覧
	[SerializeField]
	private NGUIScrollPanel m_PanelLeft;

	// 敵ロール一覧
	[SerializeField]
	private NGUIScrollPanel m_PanelRight;

	// 出撃ボタン
	[SerializeField]
	private UIEventListener m_BtnSortie;

	// カウントダウン
	[SerializeField]
	private float m_CountDown = 5.0f;

	// 自分のチーム
	private SSvBattleQuickPersonal[] m_TeamLeft;

	// 敵チーム
	private SSvBattleQuickPersonal[] m_TeamRight;

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		if (m_CountDown > 0f)
		{
			m_CountDown -= Time.deltaTime;
			if (m_CountDown <= 0f)
			{
				m_CountDown = 0f;
				// The same handler the button uses; its GameObject argument is not read.
				onClickSortie(null);
			}
		}
	}

	/// <summary>
	/// VS画面初期化
	/// </summary>
	public void Init(BattleQuickBeginResponse res)
	{
		// フィールド情報を取得
		PlayerContext.warInfo = res.battle_sche_info;

		// 出撃ボタン制御
		m_BtnSortie.onClick = this.onClickSortie;

		// 階級
		m_TxtRank.text = res.matching_rank;

		// 対戦部屋タイプ、戦術タイプ
		m_TxtBattleType.text = BattleQuickStatic.GetBattleType(res.battle_quick_type) + " " + BattleQuickStatic.GetMapType(res.map_type);

		// チーム取得
		int playerSide = 0;
		// The team that holds PlayerContext.userID goes left and every other team goes right, so
		// with more than two teams the last other team wins.
		foreach (SSvBattleQuickTeam team in res.team_list)
		{
			// 自分がいるチームなら味方の設定
			if (Array.Find(team.player_list, t => t.user_id == PlayerContext.userID) != null)
			{
				playerSide = team.side;
				m_TeamLeft = team.player_list;
			}
			else
			{
				m_TeamRight = team.player_list;
			}
		}
		// 念のための保險
		if (playerSide == 0)
		{
			// Reached when no team held the player or the player's side was 0. The first two teams
			// are then used as left and right.
			m_TeamLeft = res.team_list[0].player_list;
			m_TeamRight = res.team_list[1].player_list;
		}

		// リスト生成処理登録
		m_PanelLeft.ReplaceDelegate = LoadItemLeft;
		m_PanelRight.ReplaceDelegate = LoadItemRight;

		// リスト行数指定
		m_PanelLeft.StartLoad(m_TeamLeft.Length);
		m_PanelRight.StartLoad(m_TeamRight.Length);
	}

	/// <summary>出撃ボタン押下時の処理.</summary>
	private void onClickSortie(GameObject go)
	{
		SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
	}

	/// <summary>項目生成処理 (左側).</summary>
	private void LoadItemLeft(int src, int dst, GameObject go)
	{
		System.Object item = null;

		// リスト内からアイテム取得.
		if (dst < m_TeamLeft.Length)
		{
			item = m_TeamLeft[dst];
		}

		if (item != null && item is SSvBattleQuickPersonal)
		{
			// アイテム挿入
			go.GetComponentInChildren<BattleQuickVsItem>().Setup((SSvBattleQuickPersonal)item, 1);
		}
	}

	/// <summary>項目生成処理 (右側).</summary>
	private void LoadItemRight(int src, int dst, GameObject go)
	{
		System.Object item = null;

		// リスト内からアイテム取得.
		if (dst < m_TeamRight.Length)
		{
			item = m_TeamRight[dst];
		}

		if (item != null && item is SSvBattleQuickPersonal)
		{
			// アイテム挿入
			go.GetComponentInChildren<BattleQuickVsItem>().Setup((SSvBattleQuickPersonal)item, 2);
		}
	}
}

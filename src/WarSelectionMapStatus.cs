/*
 * Positions a status badge on a map target every frame and scales it with the zoom that
 * WarSelectionMain reports for its map type. Crossing a zoom of 0.62 plays the badge's animations
 * forward when zooming in and backward when zooming out. Initialize must run before Update does
 * anything. For areas whose siege lists two or more nations, it shows a versus plate with each
 * nation's sprites and win count, with the player's nation first.
 */
using System;
using UnityEngine;
public class WarSelectionMapStatus : MonoBehaviour
{
	/// <summary>
	/// The zoom threshold that flips between the detailed and the pulled-back animation states.
	/// </summary>
	private const float ZoomDetailPoint = 0.62f;

	#region inspector
	// プレートーバトル国家情報
	[Serializable]
	public class BattleNationInfo
	{
		public string name;

		public UISprite BattlePlate; // 国家カラー背景
		public UISprite BattleWindow; // 国家カラー窓
		public UILabel BattlePoint; // 撃破数
	}

	[SerializeField] private StatusIconInfo[] m_StatusArray;
	
	// プレートーバトル国家情報
	[SerializeField] private BattleNationInfo[] m_BattleNation;
	
	[SerializeField] private UnityEngine.Animation[] m_Animation;
	#endregion
	#region variable
	private Transform m_Target;

	// カメラ情報
	private int m_MapType;

	/// <summary>
	/// Set only when an animation actually starts, so crossing the threshold triggers one playback
	/// and not one per frame.
	/// </summary>
	private bool m_ZoomDetail;

	private WarSelectionMain m_SceneMain;
	#endregion
	#region externals
	// status
	public enum Status
	{
		None = -1,             // ステータス無し
		Red,                // 帝国
		Yellow,             // 王国
		Blue1,              // 共和国(深)
		Blue2,              // 共和国(淡)
		Purple,             // 公国
		Versus,             // プレートトーバトル情報
	}
	#endregion

	#region data type
	[Serializable]
	private class StatusIconInfo
	{
		public GameObject StatusIcon; // エリア状態アイコン
		public UILabel StatusName; // エリア状態テキスト
	}
	#endregion
	#region monobehviour
	private void Awake()
	{
		// All icons start hidden. SetupAreaBattle turns the versus icon back on.
		Array.ForEach( m_StatusArray, t => { t.StatusIcon.SetActive( false ); } );
	}
	private void Update()
	{
		if( m_Target != null )
		{
			gameObject.transform.position = m_Target.position;

			// 寄って凝視されたらアニメーション
			if (m_SceneMain.ZoomMagnitude[m_MapType] > ZoomDetailPoint && !m_ZoomDetail)
			{
				// 寄ったところ
				playAnimation(false);
			}
			else if (m_SceneMain.ZoomMagnitude[m_MapType] < ZoomDetailPoint && m_ZoomDetail)
			{
				// 引いたところ
				playAnimation(true);
			}

			// 拡大トレースに合わせる
			float adjustScale = 1.0f + (m_SceneMain.ZoomMagnitude[m_MapType] - 0.55f) * 0.85f;
			// At zoom 0.55 the badge is at 1.0. At 1.1 it is 1 + 0.55 × 0.85 = 1.4675.
			gameObject.transform.localScale = new Vector3( adjustScale, adjustScale, 1.0f );
		}
	}
	#endregion

	public void Initialize( int mapType, SSvWarSelectionAreaSiegeList siege, Transform target )
	{
		m_Target = target;
		m_MapType = mapType;
		// Requires the "war_selection" scene object. Update reads its ZoomMagnitude array indexed
		// by mapType.
		m_SceneMain = SceneManager.GetSceneObject( "war_selection" ).GetComponent<WarSelectionMain>();

		if( siege.nation_list.Length > 1 )
		{
			SetupAreaBattle( siege );
		}
	}

	private void SetupAreaBattle( SSvWarSelectionAreaSiegeList siege )
	{
		if( siege.nation_list.Length < 2 )
		{
			return;
		}
		// Versus is 5 in the enum, so this is the sixth entry of m_StatusArray.
		m_StatusArray[( int )WarSelectionMapStatus.Status.Versus].StatusIcon.SetActive( true );

		// Slot 0 shows the player's nation when it is listed second. Otherwise the list order
		// stands.
		int[] order = { 0, 1 };		
		if( siege.nation_list[1].nation_id == PlayerContext.nationID )
		{
			order = new int[] { 1, 0 };
		}

		for( int i = 0; i < 2; ++i )
		{
			int nationID = siege.nation_list[order[i]].nation_id;
			// A nation id of 0 leaves that slot's plate and count as the prefab set them.
			if( nationID == 0 ) continue;
			m_BattleNation[i].BattlePlate.gameObject.SetActive( true );
			m_BattleNation[i].BattlePoint.gameObject.SetActive( true );

			// Ids other than these four keep the prefab's sprites but still get their win count.
			switch( nationID )
			{
			case 1010: // 連邦
				m_BattleNation[i].BattlePlate.spriteName = "spr_small_efsf";
				m_BattleNation[i].BattleWindow.spriteName = "spr_small_efsf_window";
				break;
			case 1020: // ジオン
				m_BattleNation[i].BattlePlate.spriteName = "spr_small_zeon";
				m_BattleNation[i].BattleWindow.spriteName = "spr_small_zeon_window";
				break;
			case 1030: // ティターンズ
				m_BattleNation[i].BattlePlate.spriteName = "spr_small_omni";
				m_BattleNation[i].BattleWindow.spriteName = "spr_small_omni_window";
				break;
			case 1040: // ザフト
				m_BattleNation[i].BattlePlate.spriteName = "spr_small_zaft";
				m_BattleNation[i].BattleWindow.spriteName = "spr_small_zaft_window";
				break;
			}
			m_BattleNation[i].BattlePoint.text = siege.nation_list[order[i]].win_num.ToString();
		}
		
	}

	private void playAnimation(bool reverse)
	{
		foreach (var a in m_Animation)
		{
			// Animations already playing are skipped. If every one is playing, m_ZoomDetail stays
			// unchanged and Update retries on a later frame.
			if( a.isPlaying ) continue;
			var animName = a.clip.name;
			var state = a[animName];
			if (reverse)
			{
				m_ZoomDetail = false;
				// Reverse starts from the clip's end at speed -1, so it undoes the forward
				// playback.
				state.time = state.length;
				state.speed = -1.0f;
			}
			else
			{
				m_ZoomDetail = true;
				state.time = 0.0f;
				state.speed = 1.0f;
			}
			a.Play(animName);
		}
	}
}

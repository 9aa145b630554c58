/*
 * Shows a singleton prize window. It lists a schedule's battle prizes under two tabs and heads
 * them with either a final banner or the two entry nations. Create instantiates the prefab inside
 * a named UI group only when no instance exists, then Init stores the schedule and close callback,
 * wires the tabs and header, and builds the list. Changing tabs disables the checkboxes and sets
 * SelectTab, which restarts the UpdatePresentsList coroutine. The coroutine re-enables the
 * checkboxes once the rebuilt list is repositioned. The close callback runs from ClosedWindow and
 * is cleared there. OnSingletonDestroy runs it only if it is still set, then clears the group.
 */
using UnityEngine;
using System;
using System.Collections;

public class WarSelectionPrize : SingletonBase<WarSelectionPrize>
{
	[Serializable] private class NationInfo
	{
		[SerializeField] private string name = null;

		public UITexture NationEmblem;
		public UILabel NationName;
		public GameObject ColNation;
	}

	// プレハブ関係
	[SerializeField] private Transform m_TrsPresents = null;

	[SerializeField] private WindowBase m_Window = null;
	[SerializeField] private UIDraggablePanel m_Panel = null;
	[SerializeField] private UIScrollBar m_ScrollBar = null;
	[SerializeField] private GameObject m_ObjCurUp = null;
	[SerializeField] private GameObject m_ObjCurDown = null;

	[SerializeField] private GameObject m_ObjFinalBanner = null;
	[SerializeField] private GameObject m_ObjNationPanel = null;

	// アイテム prefab
	[SerializeField] private GameObject m_PrfbCategory = null;
	/// <summary>
	/// Indexed by a row's prize count minus one, clamped to the array. A row of 3 uses element 2.
	/// </summary>
	[SerializeField] private GameObject[] m_PrfbItem = null;

	// タブ関係の情報
	[SerializeField] private UICheckbox[] m_ChkTab = null;
	/// <summary>
	/// Indexed by category % 2, so categories 0 and 2 use the first key and 1 and 3 the second.
	/// </summary>
	private readonly string[] PresentsCategory = new string[] { "WAR_SELECT_PERSONAL", "WAR_SELECT_ALLIANCE" };

	// 陣営情報
	[SerializeField] private NationInfo[] m_NationInfo = null;

	private Action m_CloseDelegate = null;

	private SSvWarSelectionLevelSelectSchedule m_Schedule = null;

	private int m_SelectTab = 0;
	/// <summary>
	/// Every assignment restarts the coroutine and rebuilds the list, even when the value is
	/// unchanged.
	/// </summary>
	private int SelectTab
	{
		get
		{
			return m_SelectTab;
		}
		set
		{
			m_SelectTab = value;
			StartCoroutine( UpdatePresentsList() );
		}
	}

	///////////////////////////////////////////////////////////////////
	#region MonoBehaviour

	protected override void OnSingletonAwake() { }

	protected override void OnSingletonDestroy()
	{
		// If ClosedWindow already ran, the delegate is null here, so it fires at most once.
		if( m_CloseDelegate != null ) m_CloseDelegate();
		UIManager.ClearGroup( "war_selection_prize_window" );
	}

	private void Update()
	{
		updateScrollArrow();
	}

	#endregion // MonoBehaviour

	public static bool Create( SSvWarSelectionLevelSelectSchedule sche, Action closeDelegate )
	{
		if( SingletonBase<WarSelectionPrize>.Instance == null)
		{
			UIManager.BeginGroup( "war_selection_prize_window" );
			UIManager.Instantiate( "Assets/Resources/Prefabs/WarSelection/Information/ui_prize.prefab", "ui_fore" );
			UIManager.EndGroup();
			// Instance must be set by the time Instantiate returns, since Init is called on it at
			// once.
			SingletonBase<WarSelectionPrize>.Instance.Init( sche, closeDelegate );
			return true;
		}
		// False means a window already exists, and the given schedule and delegate are ignored.
		return false;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Init( SSvWarSelectionLevelSelectSchedule sche, Action closeDelegate )
	{
		m_Schedule = sche;
		m_CloseDelegate = closeDelegate;

		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		
		// Tab 0 is checked before onStateChange is attached. The checkboxes stay disabled until
		// the first list build finishes.
		m_ChkTab[0].isChecked = true;
		SetCheckBoxActive( false );
		for( int i = 0; i < 2; i++ )
		{
			m_ChkTab[i].onStateChange = OnChangeTab;
		}

		// A non-empty prize_banner_id selects the banner. Otherwise the nation panel is shown.
		if( SingletonBase<WarSelectionUi>.Instance.DataModel.BattleEntryInfo.prize_banner_id.Length > 0 )
		{
			// 陣営報酬ではないのでシングル国情報ではなくバナーを表示する
			m_ObjFinalBanner.SetActive( true );
			m_ObjNationPanel.SetActive( false );
			TextureLoader.Set( m_ObjFinalBanner.GetComponent<UITexture>(), TextureUtil.Path.WAR_RULE,
				string.Format( "{0}.png", SingletonBase<WarSelectionUi>.Instance.DataModel.BattleEntryInfo.prize_banner_id ) );
		}
		else
		{
			m_ObjNationPanel.SetActive( true );
			m_ObjFinalBanner.SetActive( false );

			// 陣営情報
			int[] order = { 0, 1 };
			// With fewer than two entry nations the panel keeps its prefab contents.
			if( sche.entry_nation_list.Length > 1 )
			{
				if( sche.entry_nation_list[1].nation_id == PlayerContext.nationID )
				{
					order = new int[] { 1, 0 };
				}
				for( int i = 0; i < 2; i++ )
				{
					// The emblem name is "em_ic_90000" plus the nation's base id, so id 1020 gives
					// em_ic_900001020.png.
					TextureLoader.Set( m_NationInfo[i].NationEmblem, TextureUtil.Path.NATION_ICON, "em_ic_90000" + DataContext.GetNationBaseData( sche.entry_nation_list[order[i]].nation_id ).id + ".png" );
					m_NationInfo[i].NationName.text = DataContext.GetNationBaseData( sche.entry_nation_list[order[i]].nation_id, sche.entry_nation_list[order[i]].nation_detail_id ).name;
					NationColored[] colored = m_NationInfo[i].ColNation.GetComponentsInChildren<NationColored>();
					if( colored != null )
					{
						foreach( NationColored colNation in colored )
						{
							colNation.SetColor( sche.entry_nation_list[order[i]].nation_id );
						}
					}
				}
			}
		}
		StartCoroutine( UpdatePresentsList() );
	}

	#region delegate (callback) method
	/// <summary>
	/// 「閉じる」ボタンが押された
	/// </summary>
	private void OnClickClose( GameObject go )
	{
		// 全Buttonを無効化させる
		SystemFunction.DisableEvents( gameObject );
	}

	/// <summary>
	/// ウィンドウが開いた
	/// </summary>
	private void OpenedWindow( WindowBase win )
	{
	}

	/// <summary>
	/// ウィンドウが閉じた
	/// </summary>
	private void ClosedWindow( WindowBase win )
	{
		if( m_CloseDelegate != null ) m_CloseDelegate();
		m_CloseDelegate = null;
		Destroy( gameObject );
	}

	/// <summary>
	/// 対象プレゼントの一覧を更新する
	/// </summary>
	private IEnumerator UpdatePresentsList()
	{
		if( m_Schedule != null )
		{
			foreach( Transform item in m_TrsPresents )
			{
				// Destroy is deferred to the end of the frame, which is why the child count is
				// checked next.
				Destroy( item.gameObject );
			}

			int index = 0;
			SSvWarSelectionBattleSchedulePrize[] prizes = m_Schedule.battle_prize;

			// 破棄処理直後はまだ子供が残っているので1フレーム待つ
			if( m_TrsPresents.childCount != 0 )
			{
				yield return null;
			}

			int max = m_PrfbItem.Length;
			for( int i = 0; i < 2; i++ )
			{
				// Tab 0 builds categories 0 and 2, and tab 1 builds 1 and 3. Categories with no
				// prize entry are skipped.
				int category = i * 2 + SelectTab;
				SSvWarSelectionBattleSchedulePrize prizeByCategory = Array.Find( prizes, t => t.category == category );
				if( prizeByCategory == null ) continue;

				// Names are the running index padded to eight digits, so 3 becomes "00000003" and
				// names compare in creation order as strings.
				GameObject go = UIManager.Instantiate( m_PrfbCategory , "ui_fore" , UIAnchor.Side.Center , m_TrsPresents , string.Format( "{0:D08}" , index++ ) );
				go.GetComponent<WarSelectionPrizeItem>().Setup( Localization.instance.Get( PresentsCategory[category % 2] ) , category );

				foreach( SSvWarSelectionBattleSchedulePrizeList prize_item in prizeByCategory.prize_list )
				{
					// Equal bounds give a single-rank label. Otherwise a range label is filled,
					// for example 4 and 10.
					string strRank = (prize_item.rank_min == prize_item.rank_max) ? 
					Localization.instance.Get("WAR_SELECT_RANKING_LABEL").Replace("[VALUE_01]", prize_item.rank_min.ToString()) : 
					Localization.instance.Get("WAR_SELECT_RANKING_FROM_TO").Replace("[VALUE_01]", prize_item.rank_min.ToString()).Replace("[VALUE_02]", prize_item.rank_max.ToString());
					// An empty prize list clamps to 1 and uses the first prefab. More prizes than
					// prefabs uses the last one.
					go = UIManager.Instantiate( m_PrfbItem[Mathf.Clamp(prize_item.prize_list.Length, 1, max) - 1] , "ui_fore" , UIAnchor.Side.Center , m_TrsPresents , string.Format( "{0:D08}" , index++ ) );
					go.GetComponent<WarSelectionPrizeItem>().Setup( strRank , prize_item.prize_list );
				}
			}
		}
		// Runs even when no schedule is set, so the checkboxes are still re-enabled.
		m_Panel.ResetPosition();
		m_TrsPresents.GetComponent<NGUIGrid>().repositionNow = true;
		
		// チェックボックスを押せるようにする
		SetCheckBoxActive( true );
	}

	/// <summary>
	/// タブ切り替え時のイベント
	/// </summary>
	private void OnChangeTab( bool chk )
	{
		// Unchecking the other tab also fires this. Only the newly checked state acts.
		if( chk == false ) return;
		// 押せないようにする
		SetCheckBoxActive( false );
		for( int i = 0; i < 2; i++ )
		{
			if( m_ChkTab[i].isChecked )
			{
				SelectTab = i;
				break;
			}
		}
	}

	#endregion

	///////////////////////////////////////////////////////////////////
	#region Private / Protected

	/// <summary>
	/// チェックボックスの有効化、無効化を行う
	/// </summary>
	private void SetCheckBoxActive( bool active )
	{
		for( int i = 0; i < 2; i++ )
		{
			m_ChkTab[i].collider.enabled = active;
		}
	}
	#endregion // Private / Protected

	private void updateScrollArrow( )
	{
		// Arrows appear only when the scrollbar is visible and its bar covers less than 98% of the
		// track. Down shows below the end, and up shows past the start.
		if( m_ScrollBar.alpha > 0f && m_ScrollBar.barSize < 0.98f )
		{
			// 出す
			float value = m_ScrollBar.scrollValue;

			// 下
			m_ObjCurDown.SetActive( value < 1f );

			// 上
			m_ObjCurUp.SetActive( 0f < value );
		}else{
			// 消す
			m_ObjCurUp.SetActive( false );
			m_ObjCurDown.SetActive( false );
		}
	}
}

/*
 * Runs the filter-choice dialog as a singleton. OnSingletonAwake instantiates the prefab in its
 * own UIManager group, picks the camera and wires the OK and Cancel buttons. Initialize then fills
 * the view with localized choices for the player or alliance map and opens the window. OK passes
 * the centred filter value to the OK action after the window closes, while Cancel closes without
 * passing a value. Either way, close runs the close action and removes the window's scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ソーシャルマップ絞り込み.
/// </summary>
public class SocialMapFilterWindow : SingletonBase<SocialMapFilterWindow>
{
	/// <summary>
	/// フィルター情報.
	/// </summary>
	public class Filters
	{
		/// <summary>
		/// These are parallel arrays: items[i] is the text shown and values[i] is the id that row
		/// yields. focus is the index the list starts on.
		/// </summary>
		public string[] items;
		public int[]    values;
		public int      focus;
	}

	// フィルター(string).
	private static readonly string[] FILTERS_STR =
	{
		"SOCIAL_FILTER_ALL",
		"SOCIAL_HIGH_RANK",
		"SOCIAL_LOW_RANK",
		"SOCIAL_ONE_LEADER"
	};


	// フィルター(int).
	private static readonly int[] FILTERS_INT = new int[1]{0};

	// フィルター(string).
	private static readonly string[] FILTERS_STR_ALLIANCE =
	{
		"SOCIAL_RECENT_STATE",		// 最近の動向
	};

	// フィルター(int).
	private static readonly int[] FILTERS_INT_ALLIANCE =
	{
		0,		// 最近の動向
	};

	private System.Action<int> m_OkAction		= null;
	private System.Action m_CloseAction		= null;
	private SocialMapFilterView		m_View			= null;
	private WindowBase				m_WindowBase	= null;
	
	public void Initialize(int focus, System.Action<int> okAction, System.Action closeAction, SocialMapMap.SocialMapType DispType)
	{
		m_OkAction		= okAction;
		m_CloseAction	= closeAction;

		// 作成配列
		Filters filter = new Filters();


		// 配列作成.
		List<string> itemList	= new List<string>();
		List<int> valuesList	= new List<int>();

		// PLAYER lists the player filters and any other type lists the alliance ones. Each
		// localized key is paired with the int at the same index.
		if(DispType == SocialMapMap.SocialMapType.PLAYER)
		{
			for(int i = 0; i < FILTERS_STR.Length; i++)
			{
				itemList.Add( Localization.instance.Get(FILTERS_STR[i]) );
				valuesList.Add(FILTERS_INT[i]);
			}
		}
		else
		{
			for(int i = 0; i < FILTERS_STR_ALLIANCE.Length; i++)
			{
				itemList.Add( Localization.instance.Get(FILTERS_STR_ALLIANCE[i]) );
				valuesList.Add(FILTERS_INT_ALLIANCE[i]);
			}
		}

		filter.items   = itemList.ToArray();
		filter.values  = valuesList.ToArray();
		filter.focus   = focus;

		m_View.Init( Localization.instance.Get("SOCIAL_MAP_FILTER"), filter );

		// 基本制御のスクリプトに閉じた時の処理を渡して開く.
		m_WindowBase.ClosedDelegate = close;
		m_WindowBase.Open();
	}

	/// <summary>
	/// 初期化
	/// </summary>
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("social_map_filter_window");

		// The window goes on ui_fore unless that camera already has a UIGroup below it, in which
		// case it goes on overlay.
		string uiCamera = ( UIManager.GetCamera("ui_fore").GetComponentInChildren<UIGroup>() == null )
			? "ui_fore"
			: "overlay";

		// 絞り込みウインドウ初期化
		GameObject uiObject = UIManager.Instantiate("Assets/Resources/Prefabs/SocialMap/Filter/social_map_filter.prefab", uiCamera);
		
		m_View = uiObject.GetComponent<SocialMapFilterView>();

		m_WindowBase = m_View.GetComponentInChildren<WindowBase>();

		// ウインドウ制御.
		WindowUtility.SetupEventListener("social_map_filter/window_cmn_full/window/btn/btn_ok",     onClickOk);
		WindowUtility.SetupEventListener("social_map_filter/window_cmn_full/window/btn/btn_cancel", onClickCancel);

		UIManager.EndGroup();
	}

	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("social_map_filter_window");
	}

	/// <summary>
	/// OKボタンクリック時
	/// </summary>
	private void onClickOk(GameObject go)
	{
		// Disabling the view's events first stops further taps while the window closes.
		SystemFunction.DisableEvents(m_View.gameObject);

		System.Action<WindowBase> action = delegate(WindowBase window)
		{
			if(m_OkAction != null)
			{
				int filter = m_View.GetFilter();
				m_OkAction(filter);
			}
		};
		// This delegate is appended after the close delegate set in Initialize. So when
		// ClosedDelegate is invoked, the close action runs before the OK action receives the
		// filter.
		m_WindowBase.ClosedDelegate += action;

		m_WindowBase.Close();
	}

	/// <summary>
	/// キャンセルボタンクリック時
	/// </summary>
	private void onClickCancel(GameObject go)
	{
		SystemFunction.DisableEvents(m_View.gameObject);
		m_WindowBase.Close();
	}

	/// <summary>
	/// 閉じる.
	/// </summary>
	private void close(WindowBase window)
	{
		if(m_CloseAction != null)
		{
			m_CloseAction();
		}

		// The removed scene has the same name as the UI group created in OnSingletonAwake.
		SceneManager.RemoveScene("social_map_filter_window");
	}
}

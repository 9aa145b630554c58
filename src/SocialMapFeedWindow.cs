/*
 * Shows a scrolling list of feed entries in a window that is created on demand. The static Create
 * instantiates the panel inside a named UIManager group and then initialises the singleton
 * instance. That instance hands LoadItem to the scroll panel, which uses it to fill each row.
 * Clicking a row calls the jump action with that entry's user id and closes the window. Closing
 * runs the close action and destroys the object.
 */
using UnityEngine;

/// <summary>
/// ソーシャルマップ噂ウィンドウ.
/// </summary>
public class SocialMapFeedWindow : SingletonBase<SocialMapFeedWindow>
{
	/// <summary> タイトルラベル. </summary>
	public UILabel				m_Title			= null;
	/// <summary> スクロールパネル. </summary>
	public NGUIScrollPanel		m_ScrollPanel	= null;
	/// <summary> ウィンドウ基本制御. </summary>
	public WindowBase			m_WindowBase	= null;

	private System.Action		m_CloseAction	= null;
	private System.Action<int>	m_JumpMapAction	= null;

	private SSvSocialMapFeed[]	m_FeedArray		= null;

	/// <summary>
	/// 生成.
	/// </summary>
	public static void Create(SSvSocialMapFeed[] feedArray, System.Action closeAction, System.Action<int> jumpMapAction)
	{
		// The shorter Create overloads fill in the ui_fore layer and the non-personal title.
		Create(feedArray, "ui_fore", closeAction, jumpMapAction);
	}

	/// <summary>
	/// 生成.
	/// </summary>
	public static void Create(SSvSocialMapFeed[] feedArray, string layer, System.Action closeAction, System.Action<int> jumpMapAction)
	{
		Create(feedArray, layer, false, closeAction, jumpMapAction);
	}

	/// <summary>
	/// 生成.
	/// </summary>
	public static void Create(SSvSocialMapFeed[] feedArray, bool isPersonal, System.Action closeAction, System.Action<int> jumpMapAction)
	{
		Create(feedArray, "ui_fore", isPersonal, closeAction, jumpMapAction);
	}

	/// <summary>
	/// 生成.
	/// </summary>
	public static void Create(SSvSocialMapFeed[] feedArray, string layer, bool isPersonal, System.Action closeAction, System.Action<int> jumpMapAction)
	{
		// Grouping lets OnSingletonDestroy remove everything created here with a single ClearGroup
		// call.
		UIManager.BeginGroup("social_map_feed_window");

		UIManager.InstantiatePanel(
			"Assets/Resources/Prefabs/SocialMap/Feed/panel_main",
			layer,
			"panel_main");

		UIManager.EndGroup();

		SocialMapFeedWindow.Instance.Initialize(feedArray, isPersonal, closeAction, jumpMapAction);
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("social_map_feed_window");
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	private void Initialize(SSvSocialMapFeed[] feedArray, bool isPersonal, System.Action closeAction, System.Action<int> jumpMapAction)
	{
		// タイトル.
		m_Title.text = Localization.instance.Get(isPersonal ? "SOCIAL_PERSONAL_STATE" : "SOCIAL_RECENT_STATE");

		m_CloseAction   = closeAction;
		m_JumpMapAction = jumpMapAction;

		m_FeedArray		= feedArray;

		// The scroll panel calls LoadItem for each row index it shows. StartLoad takes the array
		// length as the item count, so feedArray must not be null.
		m_ScrollPanel.ReplaceDelegate = LoadItem;
		m_WindowBase.ClosedDelegate   = close;

		// 開始.
		m_ScrollPanel.StartLoad(feedArray.Length);
	}

	/// <summary>
	/// リストアイテムクリック時.
	/// </summary>
	private void onClickListItem(GameObject go)
	{
		// Events are disabled at once so a second tap cannot fire while the window closes. They
		// are turned back on only when there is no jump action.
		SystemFunction.DisableEvents(gameObject, true);

		if(m_JumpMapAction != null)
		{
			// リストアイテム.
			SocialMapFeedListItem item = go.GetComponent<SocialMapFeedListItem>();

			// 噂情報取得.
			SSvSocialMapFeed feed = item.Feed;

			// A row without feed data still closes the window but jumps nowhere.
			if(feed != null)
			{
				// 自分を中心とする処理.
				m_JumpMapAction(feed.user_id);
			}

			// 閉じる.
			m_WindowBase.Close();
		}
		else
		{
			// クリックできなくするのやめる.
			SystemFunction.EnableEvents(gameObject, true);
		}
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

		Destroy(gameObject);
	}

	/// <summary>
	/// 一覧差し替え時.
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go)
	{
		SSvSocialMapFeed feed = null;

		// データの範囲内なら取得.
		if(dst < m_FeedArray.Length)
		{
			// An index past the end of the array, or a null entry, leaves the row's old contents
			// in place.
			feed = m_FeedArray[dst];
		}

		// データ存在しない場合はnullが入る.
		if(feed != null)
		{
			// アイテムに表示するデータを設定.
			go.GetComponent<SocialMapFeedListItem>().Initialize(feed, onClickListItem);
		}
	}
}

/*
 * Shows a pop-up window for choosing the player's profile icon from four category tabs. Init wires
 * the window and button callbacks, counts the current tab's displayable icons and asks
 * NGUIScrollPanel for half that many rows. LoadItem then fills each row with two icons through
 * ProfilePlayerItem, which writes the tapped id into SelectedID. OnClickOk sends that id with
 * RequestUserProfileSetIcon, updates the cached profile on success and reports through the
 * delegate passed to Create. m_isOpen gates tab changes, OK and Cancel until the window has opened
 * and while a request is pending.
 */
using UnityEngine;
using System;

/// <summary>
/// プロフィールのステータスプレイヤー
/// </summary>
public class ProfilePlayer : SingletonBase<ProfilePlayer>
{
	/// <summary>
	/// USER_PROF_LANK.tab values index TrsPos and ClipPos, so they must lie in 0 to 3.
	/// </summary>
	private const int CATEGORY_NUM = 4;

	[SerializeField] private WindowBase m_Window;
	[SerializeField] private UIEventListener m_BtnOk;
	[SerializeField] private UIEventListener m_BtnCancel;
	[SerializeField] private UIEventListener m_BtnClose;
	[SerializeField] private UICheckbox m_ChkMs;
	[SerializeField] private UICheckbox m_ChkChara;
	[SerializeField] private UICheckbox m_ChkNation;
	[SerializeField] private UICheckbox m_ChkSupporter;
	[SerializeField] private GameObject m_Panel;
	[SerializeField] private UIScrollBar m_ScrollBar;
	[SerializeField] private Transform m_ScrollRoot;
	[SerializeField] private Texture2D m_TextureDummy;

	private NGUIScrollPanel m_ScrollPanel;
	private bool m_isOpen;

	/// <summary>
	/// Per-tab scroll offset and clip range of m_Panel, saved when leaving a tab and restored when
	/// returning to it.
	/// </summary>
	private Vector3[] TrsPos;
	private Vector3 TrsZero;
	private Vector4[] ClipPos;
	private Vector4 ClipZero;

	private int Tab = (int)USER_PROF_LANK.tab.MS;

	// 選ばれたプレイヤーのIDを保管する
	private int m_SelectedID;

	private Action<bool> m_delegate;

	public Transform ScrollRoot
	{
		get { return m_ScrollRoot; }
	}

	public int SelectedID
	{
		set { m_SelectedID = value; }
		get { return m_SelectedID; }
	}

	public Texture2D TextureDummy
	{
		get { return m_TextureDummy; }
	}


	// Use this for initialization
	void Start()
	{
		// Every tab starts with the panel's initial position and clip, which also serve as the
		// reset values TrsZero and ClipZero.
		TrsPos = new Vector3[CATEGORY_NUM];
		ClipPos = new Vector4[CATEGORY_NUM];
		for (int i = 0; i < CATEGORY_NUM; ++i)
		{
			TrsPos[i] = m_Panel.transform.localPosition;
			ClipPos[i] = m_Panel.GetComponent<UIPanel>().clipRange;
		}

		TrsZero = TrsPos[0];
		ClipZero = ClipPos[0];
	}


	/// <summary>
	/// プレイヤー表示
	/// </summary>
	public static void Create(Action<bool> dlgt)
	{
		// 生成済み
		if (SingletonBase<ProfilePlayer>.Instance != null)
		{
			return;
		}

		UIManager.BeginGroup("profile_player");
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/Profile/ui_profile_player.prefab", "ui_fore");
		UIManager.EndGroup();
		SingletonBase<ProfilePlayer>.Instance.Init(dlgt);
	}

	/// <summary>
	/// Toggles the OK button's widget switch; called with false whenever no icon is chosen.
	/// </summary>
	public void isSelected(bool selected)
	{
		m_BtnOk.GetComponent<NGUIWidgetSwitch>().SetActive(selected);
	}

	// ------------ private -------------------

	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonAwake() { }
	protected override void OnSingletonDestroy()
	{
		m_ScrollPanel = null;
		m_Window = null;
		m_TextureDummy = null;
		UIManager.ClearGroup("profile_player");
	}

	/// <summary>
	/// 終了
	/// </summary>
	/// <param name="go"></param>
	private void OnClickClose(GameObject go)
	{
		// The window's close button reports false to the caller and reactivates ProfileTop, which
		// OpenedWindow may have hidden.
		SystemFunction.DisableEvents(this.gameObject);
		if (m_delegate != null) m_delegate(false);
		ProfileTop.Instance.gameObject.SetActive(true);
		m_Window = null;
	}

	/// <summary>
	/// ウィンドウが開いた時
	/// </summary>
	/// <param name="win"></param>
	private void OpenedWindow(WindowBase win)
	{
		// On low shader quality, the profile top is deactivated while this window is open; the
		// close, OK-success and Cancel paths reactivate it.
		if (OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.LOW)
		{
			ProfileTop.Instance.gameObject.SetActive(false);
		}

		m_isOpen = true;
	}

	/// <summary>
	/// ウィンドウが閉じた時
	/// </summary>
	/// <param name="win"></param>
	private void ClosedWindow(WindowBase win)
	{
		Destroy(base.gameObject);
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Init(Action<bool> dlgt)
	{
		// -1 means no selection, and OK does nothing until an icon is chosen.
		m_SelectedID = -1;
		isSelected(false);

		if (dlgt != null)
		{
			m_delegate = dlgt;
		}

		m_ScrollPanel = GetComponent<NGUIScrollPanel>();
		m_ScrollPanel.ReplaceDelegate = LoadItem;
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		m_BtnOk.onClick = OnClickOk;
		m_BtnCancel.onClick = OnClickCancel;
		m_BtnClose.onClick = OnClickCancel;

		m_ChkChara.onStateChange = OnChangeTab;
		m_ChkMs.onStateChange = OnChangeTab;
		m_ChkNation.onStateChange = OnChangeTab;
		m_ChkSupporter.onStateChange = OnChangeTab;


		// An icon counts only if its id appears in disp_list and its profile_icon_disp is 1; this
		// is the same filter LoadItem applies. A null or empty disp_list gives zero rows.
		int DispNum = 0;

		foreach (SSvPlayerIconItem R in DataContext.GetPlayerIconBaseData(Tab).icon_list)
		{
			if (ProfileMain.Connector.UserProfile.disp_list != null && ProfileMain.Connector.UserProfile.disp_list.Length > 0)
			{
				foreach (int num in ProfileMain.Connector.UserProfile.disp_list)
				{
					if (R.id == num && R.profile_icon_disp == 1)
					{
						++DispNum;
						break;
					}
				}
			}
		}

		// Two icons per row, rounded up: 5 icons give CeilToInt(2.5) = 3 rows.
		int Lines = Mathf.CeilToInt(DispNum * 0.5f);

		m_ScrollPanel.StartLoad(Lines);
	}

	/// <summary>
	/// アイテム表示
	/// </summary>
	/// <param name="src"></param>
	/// <param name="dst"></param>
	/// <param name="go"></param>
	private void LoadItem(int src, int dst, GameObject go)
	{
		// The filtered list is rebuilt on every row request. viewitem is sized for the whole tab
		// and trimmed to DispNum below.
		SSvPlayerIconItem[] viewitem = new SSvPlayerIconItem[DataContext.GetPlayerIconBaseData(Tab).icon_list.Length];


		int DispNum = 0;

		foreach (SSvPlayerIconItem R in DataContext.GetPlayerIconBaseData(Tab).icon_list)
		{
			if (ProfileMain.Connector.UserProfile.disp_list != null && ProfileMain.Connector.UserProfile.disp_list.Length > 0)
			{
				foreach (int num in ProfileMain.Connector.UserProfile.disp_list)
				{
					if (R.id == num && R.profile_icon_disp == 1)
					{
						viewitem[DispNum] = R;
						++DispNum;
						break;
					}
				}
			}
		}

		SSvPlayerIconItem[] DispNumItem = new SSvPlayerIconItem[DispNum];



		for (int i = 0; i < DispNum; ++i)
		{
			DispNumItem[i] = viewitem[i];
		}


		// Row dst shows entries dst*2 and dst*2+1. With 5 icons, row 2 gets index 4 and a null
		// second slot, which ProfilePlayerItem hides.
		SSvPlayerIconItem[] items = new SSvPlayerIconItem[2];
		if (dst * 2 < DispNumItem.Length)
		{ items[0] = DispNumItem[dst * 2]; }

		if (dst * 2 + 1 < DispNumItem.Length)
		{ items[1] = DispNumItem[dst * 2 + 1]; }

		// 選択された時の処理
		go.GetComponent<ProfilePlayerItem>().Setup(items);
	}

	/// <summary>
	/// タブ切り替え
	/// </summary>
	/// <param name="check"></param>
	private void OnChangeTab(bool check)
	{

		// Ignored before the window opens and while OK awaits the server. Only a checkbox becoming
		// checked triggers a reload.
		if (!m_isOpen) return;

		if (check)
		{
			SeManager.PlaySE(87);
			// The outgoing tab's scroll state is saved before Tab changes.
			TrsPos[Tab] = m_Panel.transform.localPosition;
			ClipPos[Tab] = m_Panel.GetComponent<UIPanel>().clipRange;

			//Tabのタイプ切り替え
			if (m_ChkChara.isChecked)
			{
				// The first checked box, in the order character, MS, nation, supporter, decides
				// the new tab.
				Tab = (int)USER_PROF_LANK.tab.CHARACTER;
			}
			else if (m_ChkMs.isChecked)
			{
				Tab = (int)USER_PROF_LANK.tab.MS;
			}
			else if (m_ChkNation.isChecked)
			{
				Tab = (int)USER_PROF_LANK.tab.NATION;
			}
			else if (m_ChkSupporter.isChecked)
			{
				Tab = (int)USER_PROF_LANK.tab.SUPPORT;
			}

			// The panel is reset to its origin before reloading so rows are laid out from the
			// start; the new tab's saved state is restored after StartLoad.
			m_Panel.transform.localPosition = TrsZero;
			m_Panel.GetComponent<UIPanel>().clipRange = ClipZero;

			// クリアして
			m_ScrollPanel.ClearItem();

			int DispNum = 0;

			foreach (SSvPlayerIconItem R in DataContext.GetPlayerIconBaseData(Tab).icon_list)
			{
				// Rows counted here use the same disp_list and profile_icon_disp filter as Init and
				// LoadItem do.
				if (ProfileMain.Connector.UserProfile.disp_list != null && ProfileMain.Connector.UserProfile.disp_list.Length > 0)
				{
					foreach (int num in ProfileMain.Connector.UserProfile.disp_list)
					{
						if (R.id == num && R.profile_icon_disp == 1)
						{
							++DispNum;
							break;
						}
					}
				}
			}


			// サイズを調べ直して(1カテゴリに1つのみ)
			int Lines = Mathf.CeilToInt(DispNum * 0.5f);

			// 再配置する
			m_ScrollPanel.StartLoad(Lines);

			m_Panel.transform.localPosition = TrsPos[Tab];
			m_Panel.GetComponent<UIPanel>().clipRange = ClipPos[Tab];

			// 選択状態のリセット
			m_SelectedID = -1;
			// Selection is dropped because the chosen icon may not belong to the new tab.
			isSelected(false);
		}
	}

	/// <summary>
	/// 決定ボタン押下
	/// </summary>
	/// <param name="go"></param>
	private void OnClickOk(GameObject go)
	{
		if (!m_isOpen) return;

		if (m_SelectedID < 0) return;

		// Scrolling, the window and input stay locked until the server answers.
		m_ScrollPanel.IsScroll = false;
		m_Window.Locked = true;
		SystemFunction.DisableEvents(this.gameObject, true);

		// ユーザー情報の更新 ---------------------------------------

		Action<bool> act = (success) =>
			{
				// On success, the id goes to both PlayerContext and the cached profile. The caller
				// gets true once, and the delegate is cleared so OnClickClose cannot later report
				// false.
				if (success)
				{
					// 選ばれたアイコンをユーザーステータスにセットする
					PlayerContext.resource.user_icon_id = m_SelectedID;
					ProfileMain.Connector.UserProfile.user_char_icon = m_SelectedID;

					ProfileTop.Instance.gameObject.SetActive(true);

					if (m_delegate != null)
					{
						m_delegate(true);
						m_delegate = null;
					}

					m_Window.Close();
					m_Window = null;
				}
				else
				{
					// On failure, every lock is released and the window stays open for another
					// try.
					SystemFunction.EnableEvents(this.gameObject, true);
					m_Window.Locked = false;
					m_ScrollPanel.IsScroll = true;
					m_isOpen = true;
				}
			};

		// Cleared before the request so OK, Cancel and tab changes are ignored while it is
		// pending.
		m_isOpen = false;

		ProfileMain.Connector.RequestUserProfileSetIcon(m_SelectedID, act);
	}

	/// <summary>
	/// キャンセルボタン押下
	/// </summary>
	/// <param name="go"></param>
	private void OnClickCancel(GameObject go)
	{
		if (!m_isOpen) return;

		// Cancel does not call the delegate; only the window's close-button path reports false.
		ProfileTop.Instance.gameObject.SetActive(true);
		m_Window.Close();
		m_Window = null;
		m_isOpen = false;
	}


}

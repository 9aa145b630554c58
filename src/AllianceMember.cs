/*
 * Shows one page of an alliance's member list with paging buttons. Depending on the list type, a
 * row click opens the member's profile, hands over leadership, appoints a sub-leader or expels the
 * member. Create builds the panel once, and Init sends the member request.
 * callback_ConnectorResponse then fills the scroll panel through LoadList and LoadItem and
 * installs Process in m_Proc. Every paging and action click returns early unless m_Proc.Func is
 * Process, and each request clears it, so input is dropped while a request is pending. Server
 * callbacks only set isTop, isClose or isRefresh, and Process acts on them later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AllianceMember : SingletonBase<AllianceMember>
{	
	/////////////////////////////////////////////////////////////////////
	// 変数宣言
	/////////////////////////////////////////////////////////////////////

	private const int LIST_TYPE_LEADER = 0;			//!< 盟主変更
	/// <summary>
	/// LoadItem compares m_ListType against these codes to pick which click handler a row gets;
	/// m_ListType starts at the profile code.
	/// </summary>
	private const int LIST_TYPE_BANISH = 2;			//!< 血盟からの追放
	private const int LIST_TYPE_SUBLEADER = 3;		//!< 副盟主任命
	private const int LIST_TYPE_PROFILE = 5;		//!< プロフィール表示

	[SerializeField]
	private UIEventListener m_Back01 = null;
	[SerializeField]
	private UIEventListener m_Back10 = null;
	[SerializeField]
	private UIEventListener m_BackFirst = null;
	[SerializeField]
	private UIEventListener m_Next01 = null;
	[SerializeField]
	private UIEventListener m_Next10 = null;
	[SerializeField]
	private UIEventListener m_NextEnd = null;
	[SerializeField]
	private UILabel m_Page = null;
	[SerializeField]
	private ReportSlideIO m_Slide = null;
	[SerializeField]
	private NGUIScrollPanel m_ScrollPanel = null;

	/// <summary>
	/// User id of the member picked by the last leader, sub-leader or expel click. The confirm
	/// dialog's OK delegate reads this field when OK is pressed, not when the delegate is created.
	/// </summary>
	private int m_Select = 0;
	/// <summary>
	/// One-based page number: the short Create overload starts at 1, and the paging handlers keep
	/// it between 1 and m_MaxPage.
	/// </summary>
	private int m_CurPage = 0;				//!< 現在のページ番号
	/// <summary>
	/// Taken from max_page of the latest member response in LoadList; it stays 0 until the first
	/// response is loaded.
	/// </summary>
	private int m_MaxPage = 0;				//!< 最大ページ番号
	/// <summary>
	/// Passed unchanged to every member request, both in Init and in Refresh.
	/// </summary>
	private int m_IgnoreOwn = 0;			//!< 自身を無視するか
	private string m_UserName = string.Empty;
	
	/// <summary>
	/// Its Func doubles as the input gate: it is null while a request or confirmation is in flight,
	/// and Process while the list is idle and clickable.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	/// <summary>
	/// Set by server callbacks and consumed by Process: isTop returns to the alliance top, isClose
	/// moves to the management screen, and isRefresh re-requests the current page.
	/// </summary>
	private bool isTop = false;
	private bool isClose = false;
	private bool isRefresh = false;
	private int m_ListType = LIST_TYPE_PROFILE;


	/// <summary>
	/// Returns the slide animator of the live instance; Create calls it right after instantiating
	/// the prefab.
	/// </summary>
	public static ReportSlideIO Slide
	{
		get
		{
			return SingletonBase<AllianceMember>.Instance.m_Slide;
		}
	}

	public bool IgnoreOwn
	{
		get
		{
			// Any nonzero value counts as true, so 1 and -1 both give true.
			if (m_IgnoreOwn==0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}

	/////////////////////////////////////////////////////////////////////
	// デリゲート設定
	/////////////////////////////////////////////////////////////////////

	// 通信のレスポンス関数
	public void callback_ConnectorResponse( bool success)
	{
		// Marks the manager's request as finished on both outcomes. On failure Process is still
		// reinstalled, so the buttons respond again although no new list was loaded.
		AllianceManager.isDone = true;
		if( success == true)
		{
			if( AllianceMain.Connector.AllianceMember != null)
			{
				LoadList();
				m_Proc.Func = Process;
			}
		}
		else
		{
			m_Proc.Func = Process;
		}
	}

	/////////////////////////////////////////////////////////////////////
	// マルチルーム用コールバック
	/////////////////////////////////////////////////////////////////////

	// 開始
	private void Start()
	{
	}

	/// <summary>
	/// 毎フレームの更新関数です。
	/// </summary>
	private void Update()
	{
		// Drives m_Proc every frame; the request flow switches its Func between null and Process.
		m_Proc.Execute();
	}

    /// <summary>
    /// Opens the list in profile mode at page 1 with ignore_own 0; idx and reverse only feed the
    /// slide-in animation.
    /// </summary>
    public static bool Create(int idx, bool reverse)
    {
        return Create(LIST_TYPE_PROFILE, 1, 0, idx, reverse);
    }

    /// <summary>
    /// With no instance, the prefab is instantiated inside the member UI group, initialised and
    /// slid in. An existing instance is only re-initialised, which re-requests the given page
    /// without replaying the animation. Always returns true.
    /// </summary>
    public static bool Create(int list_type, int page, int ignore_own, int idx, bool reverse)
    {
        if (SingletonBase<AllianceMember>.Instance == null)
        {
            UIManager.BeginGroup(AllianceMain.GetGroupName(AllianceMain.Group.MEMBER));
			
			UIManager.InstantiatePanel( "Assets/Resources/Prefabs/Alliance/ui_alliance_member.prefab", "ui");

			UIManager.EndGroup();

			SingletonBase<AllianceMember>.Instance.Init( list_type, page, ignore_own);
			
			// スライドインアニメーション再生
			Slide.PlayAnimation( idx, reverse, null);
        }
        else
        {
			SingletonBase<AllianceMember>.Instance.Init( list_type, page, ignore_own);
        }
        return true;
    }

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
		// Nulling m_Proc makes the null check in each guarded click handler return early once the
		// singleton is destroyed.
		m_Proc = null;
		m_ScrollPanel = null;

		UIManager.ClearGroup(AllianceMain.GetGroupName(AllianceMain.Group.MEMBER));
    }

	
	/// <summary>
	/// Sends the request first, then wires the scroll panel and the paging buttons. m_Proc.Func is
	/// left null until callback_ConnectorResponse installs Process, so clicks made before the first
	/// list arrives are ignored.
	/// </summary>
	private void Init( int list_type, int page, int ignore_own)
	{
		m_CurPage = page;
		m_IgnoreOwn = ignore_own;
		
		// Init uses the manager's alliance id, while Refresh reuses alliance_id from the last
		// member response.
		AllianceMain.Connector.RequestAllianceMember(AllianceManager.alliance_id, page, ignore_own, callback_ConnectorResponse);

		m_ScrollPanel.ReplaceDelegate = LoadItem;
		
		m_BackFirst.onClick = OnClickFirst;
		m_Back10.onClick = OnClickBack10;
		m_Back01.onClick = OnClickBack01;
		m_NextEnd.onClick = OnClickEnd;
		m_Next10.onClick = OnClickNext10;
		m_Next01.onClick = OnClickNext01;
		
		m_ListType = list_type;
		m_Proc.Func = null;
	}
	
	/// <summary>
	/// Replace callback for the scroll panel. dst indexes the members array of the latest response,
	/// and an index past its end leaves the row untouched. Each row gets the handler that matches
	/// m_ListType, so one row prefab serves all four modes.
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go)
	{
		SSvAllianceMember mem = null;
		if (dst < AllianceMain.Connector.AllianceMember.members.Length)
		{
			mem = AllianceMain.Connector.AllianceMember.members[dst];
		}
		
		if (mem != null)
		{
			switch (m_ListType)
			{
			// 盟主変更
			case LIST_TYPE_LEADER:
				go.GetComponent<AllianceMemberList>().SetMember(mem, OnClickLeader);
				break;
				
			// 副盟主任命
			case LIST_TYPE_SUBLEADER:
				go.GetComponent<AllianceMemberList>().SetMember(mem, OnClickSubLeader);
				break;

			// 血盟からの追放
			case LIST_TYPE_BANISH:
				go.GetComponent<AllianceMemberList>().SetMember(mem, OnClickBanish);
				break;

            // プロフィール表示
            case LIST_TYPE_PROFILE:
                go.GetComponent<AllianceMemberList>().SetMember(mem, OnClickName);
                break;
			}
		}
	}

	/// <summary>
	/// Handles the flags in a fixed order. isTop and isClose each clear m_Proc.Func and hand
	/// control to the manager, and isTop also clears isClose so only one transition fires.
	/// isRefresh re-requests the current page.
	/// </summary>
	private void Process()
	{
		if (isTop == true)
		{
			isClose = false;
			isTop = false;
			m_Proc.Func = null;
			SingletonBase<AllianceManager>.Instance.OnClickTop(null);
		}
		if (isClose == true)
		{
			isClose = false;
			m_Proc.Func = null;
			SingletonBase<AllianceManager>.Instance.OnClickManage(null);
		}
		if (isRefresh == true)
		{
			isRefresh = false;
			Refresh();
		}
	}

	/// <summary>
	/// Clears the rows and re-requests m_CurPage. m_Proc.Func stays null until
	/// callback_ConnectorResponse runs, so paging clicks made during the request are dropped.
	/// </summary>
	private void Refresh()
	{
		m_Proc.Func = null;
		m_ScrollPanel.ClearItem();
		AllianceMain.Connector.RequestAllianceMember(AllianceMain.Connector.AllianceMember.alliance_id, m_CurPage, m_IgnoreOwn, callback_ConnectorResponse);
	}

	/// <summary>
	/// Rebuilds the rows and sets the page label and the six paging buttons. Example: page 1 of 5
	/// shows "1/5" with the back buttons off and the forward buttons on, and page 3 of 5 enables
	/// all six. The max_page 1 case is tested first so that a single page is not handled as page 1
	/// with the forward buttons enabled.
	/// </summary>
	private void LoadList()
	{
		m_ScrollPanel.ClearItem();
		if (AllianceMain.Connector.AllianceMember!=null)
		{
			m_ScrollPanel.StartLoad(AllianceMain.Connector.AllianceMember.members.Length);
			
			m_MaxPage = AllianceMain.Connector.AllianceMember.max_page;
			
			m_Page.text = m_CurPage +"/"+ m_MaxPage;
			
			if (m_MaxPage == 1)
			{
				m_BackFirst.GetComponent<UIButton>().isEnabled = false;
				m_Back10.GetComponent<UIButton>().isEnabled = false;
				m_Back01.GetComponent<UIButton>().isEnabled = false;
				
				m_NextEnd.GetComponent<UIButton>().isEnabled = false;
				m_Next10.GetComponent<UIButton>().isEnabled = false;
				m_Next01.GetComponent<UIButton>().isEnabled = false;
			}
			else if (m_CurPage==1)
			{
				m_BackFirst.GetComponent<UIButton>().isEnabled = false;
				m_Back10.GetComponent<UIButton>().isEnabled = false;
				m_Back01.GetComponent<UIButton>().isEnabled = false;
				
				m_NextEnd.GetComponent<UIButton>().isEnabled = true;
				m_Next10.GetComponent<UIButton>().isEnabled = true;
				m_Next01.GetComponent<UIButton>().isEnabled = true;
			}
			else if (m_CurPage==m_MaxPage)
			{
				m_BackFirst.GetComponent<UIButton>().isEnabled = true;
				m_Back10.GetComponent<UIButton>().isEnabled = true;
				m_Back01.GetComponent<UIButton>().isEnabled = true;
				
				m_NextEnd.GetComponent<UIButton>().isEnabled = false;
				m_Next10.GetComponent<UIButton>().isEnabled = false;
				m_Next01.GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				m_BackFirst.GetComponent<UIButton>().isEnabled = true;
				m_Back10.GetComponent<UIButton>().isEnabled = true;
				m_Back01.GetComponent<UIButton>().isEnabled = true;
				
				m_NextEnd.GetComponent<UIButton>().isEnabled = true;
				m_Next10.GetComponent<UIButton>().isEnabled = true;
				m_Next01.GetComponent<UIButton>().isEnabled = true;
			}

		}
	}	

	/// <summary>
	/// 盟主変更対象の押下
	/// </summary>
	private void OnClickLeader(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		// The row's grandparent GameObject name is parsed as the member index, so rows must be
		// named by their index into members. The user id comes from that member, and the display
		// name from the first UILabel under the button.
		m_Select = AllianceMain.Connector.AllianceMember.members[int.Parse(go.transform.parent.parent.gameObject.name)].user_id;
		m_UserName = go.GetComponentInChildren<UILabel>().text;
		
		// The OK delegate sends the request and nulls m_Proc.Func, blocking clicks until
		// callback_OnClickLeaderOk reinstalls Process.
		System.Action eventOk = delegate()
		{
			AllianceMain.Connector.RequestAllianceLeaderChange( m_Select, callback_OnClickLeaderOk);
			m_Proc.Func = null;
		};

		string msg = Localization.instance.Get("ALLIANCE_LEADER_PLAYER_CHANGE").Replace("[PLAYER_01]",m_UserName);

		ConfirmDialog.Open(msg, "ui_fore", null, null, callback_OnClickCloseButton, eventOk, callback_OnClickCancelButton );

		// The manager's buttons stay disabled until the dialog is closed or cancelled, or until
		// the request's callback runs.
		SingletonBase<AllianceManager>.Instance.DisableButtons();
	}	

	/// <summary>
	/// On success the cached alliance is cleared and isTop makes Process return to the alliance
	/// top; on failure isRefresh reloads the page. Process is reinstalled last so that it picks up
	/// the flag.
	/// </summary>
	private void callback_OnClickLeaderOk( bool success)
	{
		if( success == true)
		{
			string msg = Localization.instance.Get("ALLIANCE_LEADER_PLAYER_CHANGED").Replace("[PLAYER_01]",m_UserName);
			SimpleDialog.Open( msg, "ui_fore", null, null, null, null);

			AllianceMain.Connector.Alliance = null;
			isTop = true;
		}
		else
		{
			isRefresh = true;
		}
		SingletonBase<AllianceManager>.Instance.EnableButtons();
		m_Proc.Func = Process;
	}
	
	/// <summary>
	/// 確認ダイアログの閉じる時コールバック
	/// </summary>
	private void callback_OnClickCloseButton()
    {
		SingletonBase<AllianceManager>.Instance.EnableButtons();
	}
	
	/// <summary>
	/// 確認ダイアログのキャンセル時コールバック
	/// </summary>
	private void callback_OnClickCancelButton()
    {
		SingletonBase<AllianceManager>.Instance.EnableButtons();
	}
	

	/// <summary>
	/// Same selection and confirmation flow as OnClickLeader, but confirming sends a sub-leader
	/// appointment.
	/// </summary>
	private void OnClickSubLeader(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		
		m_Select = AllianceMain.Connector.AllianceMember.members[int.Parse(go.transform.parent.parent.gameObject.name)].user_id;
		m_UserName = go.GetComponentInChildren<UILabel>().text;

		System.Action eventOk = delegate()
		{
			AllianceMain.Connector.RequestAllianceSubleaderSet( m_Select, callback_OnClickSubLeaderOk);
			m_Proc.Func = null;
		};

		string msg = Localization.instance.Get("ALLIANCE_PLAYER_ASSISTANT_LEADER_APPOINT").Replace("[PLAYER_01]",m_UserName);

		ConfirmDialog.Open(msg, "ui_fore", null, null, callback_OnClickCloseButton, eventOk, callback_OnClickCancelButton );

		SingletonBase<AllianceManager>.Instance.DisableButtons();
	}	

	/// <summary>
	/// On success the result is shown and isClose moves to the management screen, while the cached
	/// alliance is kept. On failure the page reloads.
	/// </summary>
	private void callback_OnClickSubLeaderOk( bool success)
	{
		if( success == true)
		{
			string msg = Localization.instance.Get("ALLIANCE_PLAYER_ASSISTANT_LEADER_APPOINTED").Replace("[PLAYER_01]",m_UserName);
			SimpleDialog.Open( msg, "ui_fore", null, null, null, null);
			isClose = true;
		}
		else
		{
			isRefresh = true;
		}
		SingletonBase<AllianceManager>.Instance.EnableButtons();
		m_Proc.Func = Process;
	}
	
	
	/// <summary>
	/// Same selection and confirmation flow as OnClickLeader, sending an expel request.
	/// </summary>
	private void OnClickBanish(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		
		m_Select = AllianceMain.Connector.AllianceMember.members[int.Parse(go.transform.parent.parent.gameObject.name)].user_id;
		m_UserName = go.GetComponentInChildren<UILabel>().text;
		
		System.Action eventOk = delegate()
		{
			AllianceMain.Connector.RequestAllianceMemberBanishExec( m_Select, callback_OnClickBanishOk);
			m_Proc.Func = null;
		};

		string msg = Localization.instance.Get("ALLIANCE_MEMBER_PLAYER_EXPEL").Replace("[PLAYER_01]",m_UserName);

		ConfirmDialog.Open(msg, "ui_fore", null, null, callback_OnClickCloseButton, eventOk, callback_OnClickCancelButton );

		SingletonBase<AllianceManager>.Instance.DisableButtons();
	}	
	
	/// <summary>
	/// On success the cached alliance is cleared and isClose moves to the management screen; on
	/// failure the page reloads.
	/// </summary>
	private void callback_OnClickBanishOk( bool success)
	{
		if( success == true)
		{
			AllianceMain.Connector.Alliance = null;
			string msg = Localization.instance.Get("ALLIANCE_PLAYER_EXPELLED").Replace("[PLAYER_01]",m_UserName);
			SimpleDialog.Open( msg, "ui_fore", null, null, null, null);
			isClose = true;
		}
		else
		{
			isRefresh = true;
		}
		SingletonBase<AllianceManager>.Instance.EnableButtons();
		m_Proc.Func = Process;
	}

	
	/// <summary>
	/// Opens the profile scene with the user id that AllianceMemberList.SetMember stored in the
	/// button's parameter. Events on this panel are disabled first.
	/// </summary>
	private void OnClickName(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
		SceneManager.ChangeScene("profile",SceneManager.Type.Object,true
				,new KeyValuePair<string,System.Object>( "user_id",go.GetComponent<UIEventListener>().parameter));
	}


	/// <summary>
	/// Steps back one page. On page 1 the page stays the same, but Refresh still re-requests it.
	/// </summary>
	private void OnClickBack01(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_CurPage>1)
		{
			m_CurPage--;
		}
		Refresh();
	}
	
	/// <summary>
	/// Steps forward one page unless already on m_MaxPage, then re-requests.
	/// </summary>
	private void OnClickNext01(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_CurPage<m_MaxPage)
		{
			m_CurPage++;
		}
		Refresh();
	}

	/// <summary>
	/// Jumps back ten pages, clamped to 1: page 7 becomes -3 and then 1.
	/// </summary>
	private void OnClickBack10(GameObject go)
	{	
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		
		m_CurPage-=10;
		if (m_CurPage<1)
		{
			m_CurPage = 1;
		}
		Refresh();
	}
	
	/// <summary>
	/// Jumps ahead ten pages, clamped to m_MaxPage: page 8 of 15 becomes 18 and then 15.
	/// </summary>
	private void OnClickNext10(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		m_CurPage+=10;
		if (m_CurPage>m_MaxPage)
		{
			m_CurPage = m_MaxPage;
		}
		Refresh();
	}
	
	private void OnClickFirst(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		m_CurPage = 1;
		Refresh();
	}		
	
	/// <summary>
	/// Goes to the last page reported by the latest response.
	/// </summary>
	private void OnClickEnd(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		m_CurPage = m_MaxPage;
		Refresh();	
	}

}

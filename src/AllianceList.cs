/*
 * Shows a paged alliance list with three tabs chosen by checkboxes: received requests, sent
 * requests and personal reports. Refresh sends the request for the checked tab and m_CurPage.
 * callback_Response reads the reply, updates the page label and paging buttons, and tells the
 * scroll panel how many rows to build, with LoadItem filling each row from the same list.
 * m_Proc.Func doubles as a busy lock: CheckboxEnabled sets it together with the checkbox
 * colliders, and the button and checkbox handlers act only while Func is Process. callback_Select
 * and callback_Cancel, handed to row dialogs, set Func to RefreshRequest to reload the page.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 承認依頼リスト
/// </summary>
public class AllianceList : SingletonBase<AllianceList>
{
	[SerializeField] private UIEventListener		m_Back01 ;		// 指定ページ戻す(１単位)
	[SerializeField] private UIEventListener		m_Back10 ;		// 指定ページ戻す(10単位)
	[SerializeField] private UIEventListener		m_BackFirst ;	// 最初へ戻る
	[SerializeField] private UIEventListener		m_Next01 ;		// 指定ページ進める(１単位)
	[SerializeField] private UIEventListener		m_Next10 ;		// 指定ページ進める(10単位)
	[SerializeField] private UIEventListener		m_NextEnd ;		// 最後へ進む
	[SerializeField] private UILabel				m_Page ;		// ページ数
	[SerializeField] private GameObject				m_Nothing;		// 承認依頼無し

	[SerializeField] private UICheckbox				m_CkbReceive;	// 受信
	[SerializeField] private UICheckbox				m_CkbSend ;		// 送信
	[SerializeField] private UICheckbox				m_CkbPersonal;	// 個人レポート
	[SerializeField] private ReportSlideIO			m_Slide;
	[SerializeField] private UISprite				m_SprNewRecive; //新着マーク(受信)
	[SerializeField] private UISprite 				m_SprNewHistory;//新着マーク(履歴)
	[SerializeField] private NGUIScrollPanel		m_ScrollPanel;	// スクロールパネル
	
	/// <summary>
	/// Besides running the current step each frame, its Func tells handlers whether the list is
	/// idle (Process), loading (WaitLoad or null) or due to reload (RefreshRequest).
	/// </summary>
	private Procedure	m_Proc ;
	/// <summary>
	/// Index of the row last opened through OnClickSelect or OnClickCancel.
	/// </summary>
	private int			m_Select ;
	/// <summary>
	/// One-based page, kept within 1 to m_MaxPage by the paging handlers and replaced by the
	/// server's cur_page after each successful load.
	/// </summary>
	private int  		m_CurPage = 1;
	private int 		m_MaxPage = 1;

	//コンストラクタ
	public AllianceList() :
	base()
	{
		m_Proc		= null ;
		m_Select	= 0 ;
		m_CurPage	= 1 ;
		m_MaxPage	= 1 ;
	}
	
	/// <summary>
	/// Static access to the report slider through the singleton instance. Init uses it to start the
	/// slide animation.
	/// </summary>
	public static ReportSlideIO Slide
	{ 
		get { return SingletonBase<AllianceList>.Instance.m_Slide; }
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 開始
	/// </summary>
	private void Start()
	{
		//リクエスト中に処理されないように
		m_Proc = new Procedure( Init );
		
		// Checkbox colliders stay off from the start and come back only when a load completes.
		// This call also stores Init as Func, the step the Procedure was built with.
		CheckboxEnabled( false, Init );
	}
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		m_Proc.Execute();
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 通信結果
	/// </summary>
	public void callback_ConnectorResponse( bool success )
	{
		// On failure no list is shown, but the tabs are still unlocked and isDone is set.
		if( success )
		{
			//先に受け取ったものを優先する
			if( AllianceMain.Connector.AllianceReceiveReqList != null || AllianceMain.Connector.AllianceReportList != null )
			{
				// When both lists arrived, the received tab wins. If setting isChecked raises
				// onStateChange, OnChangeType ignores it because Func is still WaitLoad, not
				// Process.
				if( AllianceMain.Connector.AllianceReceiveReqList != null )
				{
					m_CkbReceive.isChecked = true;
				}
				else if( AllianceMain.Connector.AllianceReportList != null )
				{
					m_CkbPersonal.isChecked = true;
				}
			}
			
			// callback_Response reads whichever tab is now checked. If neither list arrived and no
			// tab is checked, it shows no rows and an empty message.
			callback_Response(success);
		}
		CheckboxEnabled( true, Process );
		AllianceManager.isDone = true;
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 生成
	/// </summary>
	protected override void OnSingletonAwake()
	{
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		//UIグループを削除する
		UIManager.ClearGroup( AllianceMain.GetGroupName( AllianceMain.Group.MANAGE_CHILD ) );
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	private void Init()
	{
		//レポートを動かす
		Slide.PlayAnimation(1,true);


		//スクロールパネルのコールバックを設定
		m_ScrollPanel.ReplaceDelegate	= LoadItem;
		
		// 最初へ戻る
		m_BackFirst.onClick = OnClickFirst;
		// 指定ページ戻る(10単位)
		m_Back10.onClick = OnClickBack10;
		// 指定ページ戻る(１単位)
		m_Back01.onClick = OnClickBack01;
		// 最後へ進む
		m_NextEnd.onClick = OnClickEnd;
		// 指定ページ進める(10単位)
		m_Next10.onClick = OnClickNext10;
		// 指定ページ進める(１単位)
		m_Next01.onClick = OnClickNext01;

		// 承認依頼無し
		m_Nothing.SetActive( false );

		//ファイルボタンのコールバック
		m_CkbReceive.onStateChange	= OnChangeType;		// 受信
		m_CkbSend.onStateChange		= OnChangeType;		// 送信
		m_CkbPersonal.onStateChange = OnChangeType;		// 個人レポート

		// Init parks on WaitLoad, which does nothing, until callback_ConnectorResponse switches to
		// Process.
		m_Proc.Func = WaitLoad;
		
		//通知から来る場合の設定
		object request = 0;
		// The value stays 0 when the scene has no args or no "request_list" entry, and it must be
		// a boxed int for the casts below. A value of 1 or 3 shows the receive mark, and 2 or 3
		// shows the history mark.
		if (SceneManager.CurrentScene.args != null &&
			!SceneManager.CurrentScene.args.TryGetValue("request_list", out request)) {
			request = 0;
		}
		//リクエストがあると承認待ちマーク表示
		m_SprNewRecive	 .gameObject.SetActive( (int)request == 1 || (int)request == 3 ? true : false ); 
		//承認結果があると未開封マーク表示
		m_SprNewHistory.gameObject.SetActive( (int)request == 2 || (int)request == 3 ? true : false ); 
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 読込待機
	/// </summary>
	private void WaitLoad()
	{

	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 申請リストのリフレッシュ
	/// </summary>
	private void RefreshRequest()
	{
		// Runs as the m_Proc step set by callback_Select or callback_Cancel. Refresh replaces Func
		// with null at once, so it runs a single time.
		Refresh();
	}
	
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 処理
	/// </summary>
	private void Process()
	{
		
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// リフレッシュ
	/// </summary>
	private void Refresh()
	{
		// The tabs stay locked and Func stays null until callback_Response or an early return
		// below restores them, so clicks during the request are ignored.
		AllianceManager.isDone = false;
		CheckboxEnabled( false, null );
		
		//コンポーネントを削除
		m_ScrollPanel.ClearItem();

		// Without an alliance id no request is sent and the panel is left empty.
		if( AllianceManager.alliance_id <= 0 )
		{
			CheckboxEnabled( true, Process );
			return;
		}
		// One request goes out for the first checked tab, in the order receive, send, personal,
		// always for m_CurPage.
		if( m_CkbReceive.isChecked )
		{
			AllianceMain.Connector.RequestAllianceReceiveReqList( m_CurPage, (flag) => callback_Response( flag ) );
		}
		else if( m_CkbSend.isChecked )
		{
			AllianceMain.Connector.RequestAllianceSendReqList( m_CurPage, (flag) => callback_Response( flag ) );
			
		}
		else  if( m_CkbPersonal.isChecked )
		{
			AllianceMain.Connector.RequestAllianceReportList( m_CurPage, (flag) => callback_Response( flag ) );
		}
		else
		{
			CheckboxEnabled( true, Process );
		}
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 通信待ち受け
	/// </summary>
	private void callback_Response( bool success )
	{
		if( success )
		{
			int count = 0;
			string message = string.Empty;
			if( m_CkbReceive.isChecked )
			{
				count	   = AllianceMain.Connector.AllianceReceiveReqList.req_receive_list.Length;
				// Page numbers are replaced with the server's values, so they follow the reply
				// rather than the page that was asked for.
				m_CurPage  = AllianceMain.Connector.AllianceReceiveReqList.cur_page;
				m_MaxPage  = AllianceMain.Connector.AllianceReceiveReqList.max_page;
				if( count == 0 )
				{
					message = Localization.instance.Get("ALLIANCE_NOTHING_RECEIVE");
				}
			}
			else if( m_CkbSend.isChecked )
			{
				count	   = AllianceMain.Connector.AllianceSendReqList.req_send_list.Length;
				m_CurPage  = AllianceMain.Connector.AllianceSendReqList.cur_page;
				m_MaxPage  = AllianceMain.Connector.AllianceSendReqList.max_page;
				if( count == 0 )
				{
					message = Localization.instance.Get("ALLIANCE_NOTHING_SEND");
				}
				
			}
			else if( m_CkbPersonal.isChecked )
			{
				count	   = AllianceMain.Connector.AllianceReportList.reports.Length;
				m_CurPage  = AllianceMain.Connector.AllianceReportList.cur_page;
				m_MaxPage  = AllianceMain.Connector.AllianceReportList.max_page;
				if( count == 0 )
				{
					message = Localization.instance.Get("ALLIANCE_NOTHING_PERSONAL");
				}
			}
			// e.g. "3/5" for page 3 of 5.
			m_Page.text = m_CurPage + "/" + m_MaxPage ;
			
			//ページボタン有効化
			if( m_MaxPage == 1 )
			{
				m_BackFirst.GetComponent<UIButton>().isEnabled = false ;
				m_Back10.GetComponent<UIButton>().isEnabled = false ;
				m_Back01.GetComponent<UIButton>().isEnabled = false ;
				m_NextEnd.GetComponent<UIButton>().isEnabled = false ;
				m_Next10.GetComponent<UIButton>().isEnabled = false ;
				m_Next01.GetComponent<UIButton>().isEnabled = false ;
			}
			else if( m_CurPage == 1 )
			{
				m_BackFirst.GetComponent<UIButton>().isEnabled = false ;
				m_Back10.GetComponent<UIButton>().isEnabled = false ;
				m_Back01.GetComponent<UIButton>().isEnabled = false ;
				m_NextEnd.GetComponent<UIButton>().isEnabled = true ;
				m_Next10.GetComponent<UIButton>().isEnabled = true ;
				m_Next01.GetComponent<UIButton>().isEnabled = true ;
			}
			else if( m_CurPage == m_MaxPage )
			{
				m_BackFirst.GetComponent<UIButton>().isEnabled = true ;
				m_Back10.GetComponent<UIButton>().isEnabled = true ;
				m_Back01.GetComponent<UIButton>().isEnabled = true ;
				m_NextEnd.GetComponent<UIButton>().isEnabled = false ;
				m_Next10.GetComponent<UIButton>().isEnabled = false ;
				m_Next01.GetComponent<UIButton>().isEnabled = false ;
			}
			else
			{
				m_BackFirst.GetComponent<UIButton>().isEnabled = true ;
				m_Back10.GetComponent<UIButton>().isEnabled = true ;
				m_Back01.GetComponent<UIButton>().isEnabled = true ;
				m_NextEnd.GetComponent<UIButton>().isEnabled = true ;
				m_Next10.GetComponent<UIButton>().isEnabled = true ;
				m_Next01.GetComponent<UIButton>().isEnabled = true ;
			}

			//スクロールパネルの設定を行う
			m_ScrollPanel.StartLoad( count );
			
			m_Nothing.GetComponent<UILabel>().text = message;
			m_Nothing.SetActive( count ==0 ? true : false );
		}
		// Runs after success or failure, so a failed load still unlocks the tabs.
		AllianceManager.isDone = true;
		CheckboxEnabled( true, Process );
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// スクロールパネルのアイテム差し替え時処理部
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go )
	{
		// ※ 画面リフレッシュ中の Check 状態に干渉対策のため、それぞれ request や report は毎回取得するようにする.
		
		//受信
		if( m_CkbReceive.isChecked )
		{
			SSvAllianceRecRequest item = null;
			// dst indexes the current page's list. An index past its end leaves the row untouched
			// rather than throwing.
			if( dst < AllianceMain.Connector.AllianceReceiveReqList.req_receive_list.Length )
			{
				item = AllianceMain.Connector.AllianceReceiveReqList.req_receive_list[ dst ];
			}
			if( item != null )
			{
				// Received rows are given OnClickSelect and sent rows OnClickCancel, both along
				// with OnClickPersonal and OnClickAlliance. Personal reports get no callbacks.
				go.GetComponent<AllianceListReport>().SetupReceive( item, AllianceMain.Connector.AllianceReceiveReqList.role,
																	OnClickSelect,
																	OnClickPersonal,
																	OnClickAlliance );
			}
		}
		//送信
		else if( m_CkbSend.isChecked )
		{
			SSvAllianceSendRequest item = null;
			if( dst < AllianceMain.Connector.AllianceSendReqList.req_send_list.Length )
			{
				item = AllianceMain.Connector.AllianceSendReqList.req_send_list[ dst ];
			}
			if( item != null )
			{
				go.GetComponent<AllianceListReport>().SetupSend( item, AllianceMain.Connector.AllianceSendReqList.role,
																 OnClickCancel,
																 OnClickPersonal,
																 OnClickAlliance );
			}
		}
		//個人
		else if( m_CkbPersonal.isChecked )
		{
			SSvAllianceReport item = null;
			if( dst < AllianceMain.Connector.AllianceReportList.reports.Length )
			{
				item = AllianceMain.Connector.AllianceReportList.reports[ dst ];
			}
			if( item != null )
			{
				go.GetComponent<AllianceListReport>().SetupPersonal(item);
			}
		}
	}
	
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 指定ページ戻す(１単位)ボタンが押された
	/// </summary>
	private void OnClickBack01( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		// On page 1 this still reloads the same page.
		if( m_CurPage > 1 )
		{
			--m_CurPage;
		}
		Refresh();
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 指定ページ進める(１単位)ボタンが押された
	/// </summary>
	private void OnClickNext01( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		if( m_CurPage < m_MaxPage )
		{
			++m_CurPage;
		}
		
		Refresh();
	}
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 指定ページ戻る(10単位)ボタンが押された
	/// </summary>
	private void OnClickBack10( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		// Going ten pages back stops at 1, e.g. page 7 goes to 1 rather than -3.
		m_CurPage -= 10 ;
		if( m_CurPage < 1 )
		{
			m_CurPage = 1 ;
		}
		Refresh();
	}
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 指定ページ進める(10単位)ボタンが押された
	/// </summary>
	private void OnClickNext10( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		// Going ten pages on stops at the last page, e.g. page 4 of 12 goes to 12 rather than 14.
		m_CurPage += 10 ;
		if( m_CurPage > m_MaxPage )
		{
			m_CurPage = m_MaxPage ;
		}
		
		Refresh();
	}
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 最初に戻るボタンが押された
	/// </summary>
	private void OnClickFirst( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		m_CurPage = 1 ;
		Refresh();
	}
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 最後へ進むボタンが押された
	/// </summary>
	private void OnClickEnd( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		// m_MaxPage comes from the last reply, so this jumps to the last page known at that time.
		m_CurPage = m_MaxPage ;
		Refresh();
	}
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 個人が押された
	/// </summary>
	private void OnClickPersonal( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		// Input is switched off before the scene change so no other handler fires during it. The
		// row's listener parameter is passed on as user_id.
		SystemFunction.DisableEvents( base.gameObject );
		SceneManager.ChangeScene( "profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>("user_id", go.GetComponent<UIEventListener>().parameter) );
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// アライアンスが押された
	/// </summary>
	private void OnClickAlliance( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		SystemFunction.DisableEvents( base.gameObject );
		// The row's listener parameter must be a boxed int. It becomes the current alliance id
		// before the alliance scene opens with it.
		AllianceManager.alliance_id = ( int )go.GetComponent<UIEventListener>().parameter ;
		SceneManager.ChangeScene( "alliance", SceneManager.Type.Object, true,
								  new KeyValuePair<string, object>("alliance_id", AllianceManager.alliance_id) );
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 選択が押された
	/// </summary>
	private void OnClickSelect( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		GameObject dialog = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/Alliance/ui_alliance_receive_select.prefab", "ui_fore" );
		// The row index comes from the name of the button's grandparent object, so row objects
		// must be named with their integer index into req_receive_list.
		m_Select = int.Parse(go.transform.parent.parent.gameObject.name);
		dialog.GetComponent<AllianceReceiveSelect>().Setup( AllianceMain.Connector.AllianceReceiveReqList.req_receive_list[m_Select], AllianceMain.Connector, callback_Select );
	}
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 選択が終わったよ
	/// </summary>
	private void callback_Select( bool success )
	{
		// Connector.Alliance is cleared whether the dialog succeeded or not. The current page then
		// reloads on the next step through RefreshRequest.
		AllianceMain.Connector.Alliance = null ;
		m_Proc.Func = RefreshRequest ;
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 取消が押された
	/// </summary>
	private void OnClickCancel( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		GameObject dialog = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/Alliance/ui_alliance_cancel.prefab", "ui_fore" );
		// Same naming rule as OnClickSelect, here indexing req_send_list.
		m_Select = int.Parse(go.transform.parent.parent.gameObject.name);
		dialog.GetComponent<AllianceCancel>().Setup( AllianceMain.Connector.AllianceSendReqList.req_send_list[m_Select], AllianceMain.Connector, callback_Cancel );
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 取消終わったよ
	/// </summary>
	private void callback_Cancel( bool success )
	{
		AllianceMain.Connector.Alliance = null ;
		m_Proc.Func = RefreshRequest ;
	}
	
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 画面切替えボタンが押された
	/// </summary>
	private void OnChangeType( bool state )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}
		
		// Only the call for a checkbox turning on triggers a reload. Calls for one turning off are
		// ignored.
		if( !state ) return;
		
		// チェックがついたタイミングで変更
		if( m_CkbReceive.isChecked || m_CkbSend.isChecked || m_CkbPersonal.isChecked )
		{
			// Tabs lock before the sound and the reload, and switching tabs always starts again
			// from page 1.
			CheckboxEnabled( false, null );
			
			SeManager.PlaySE( 89 );
			m_CurPage = 1;
			Refresh();
		}
	}
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// チェックボタンの制御
	/// </summary>
	private void CheckboxEnabled( bool flag, System.Action func )
	{
		// Func and the checkbox colliders always change together. Passing null leaves m_Proc with
		// no step, so every guarded handler rejects input until a later call passes Process.
		m_Proc.Func = func ;
		m_CkbReceive.collider.enabled	= flag;
		m_CkbSend.collider.enabled   	= flag;
		m_CkbPersonal.collider.enabled  = flag;
	}	
}

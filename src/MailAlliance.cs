/*
 * Shows a popup listing alliance members one page at a time. The player ticks names and appends
 * them, or a whole-alliance token, to the recipient field of the MailNew screen. Create builds the
 * single instance and Init wires its delegates. Start requests page 1, and
 * callback_ConnectorResponse fills the scroll panel through LoadList, whose LoadItem callback
 * populates each row. m_Proc.Func set to the empty Process is the ready flag: every button handler
 * checks it, and the handlers or Refresh clear it while a request is pending. Ticked names live in
 * user_list, which MailAllianceItem rows read and update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MailAlliance : SingletonBase<MailAlliance> {

	/// <summary>
	/// Write-only switch that masks or unmasks all six paging buttons at once.
	/// </summary>
	public bool AllButtonActivate {
		set {
			BackButtonActivate = value;
			ForwardButtonActivate = value;
		}
	}

	/// <summary>
	/// Func stays null until a response or OpenedWindow sets it to Process; handlers accept input
	/// only while Func equals Process.
	/// </summary>
	private	Procedure			m_Proc = new Procedure();
	private	AllianceConnector	Connector = new AllianceConnector();

	// 参加者一覧ページ
	private	int					MemberPage = 1;
	/// <summary>
	/// Names ticked by the player, without duplicates because AddUser checks first. Refresh does
	/// not clear it, so ticks from other pages are kept and are restored when rows are rebuilt.
	/// </summary>
	private	List<string>		user_list = new List<string>();
	
	[SerializeField] private	UIEventListener m_Back01;
	[SerializeField] private	UIEventListener m_Back10;
	[SerializeField] private	UIEventListener m_BackFirst;
	[SerializeField] private	UIEventListener m_Next01;
	[SerializeField] private	UIEventListener m_Next10;
	[SerializeField] private	UIEventListener m_NextEnd;
	[SerializeField] private	UILabel m_Page;

	[SerializeField] private	WindowBase m_Window;
	[SerializeField] private	UIEventListener m_BtnAdd;
	[SerializeField] private	UIEventListener m_BtnCancel;
	[SerializeField] private	UIEventListener m_BtnAll;
	[SerializeField] private	NGUIScrollPanel m_ScrollPanel;

	private 	NGUIWidgetSwitch	maskTopEvent;
	private 	NGUIWidgetSwitch	maskPrevEvent;
	private 	NGUIWidgetSwitch	maskBackwordEvent;
	private 	NGUIWidgetSwitch	maskForwardEvent;
	private 	NGUIWidgetSwitch	maskNextEvent;
	private 	NGUIWidgetSwitch	maskEndEvent;
	
	/// <summary>
	/// Each mask is null-checked because OnSingletonAwake's GetComponent lookups return null for a
	/// button without the switch component.
	/// </summary>
	private bool BackButtonActivate {
		set {
			if ( maskTopEvent!=null ) maskTopEvent.SetActive(value);
			if ( maskPrevEvent!=null ) maskPrevEvent.SetActive(value);
			if ( maskBackwordEvent!=null ) maskBackwordEvent.SetActive(value);
		}
	}
	private bool ForwardButtonActivate {
		set {
			if ( maskNextEvent!=null ) maskNextEvent.SetActive(value);
			if ( maskForwardEvent!=null ) maskForwardEvent.SetActive(value);
			if ( maskEndEvent!=null ) maskEndEvent.SetActive(value);
		}
	}

	void Start() {

		user_list.Clear();
		// Always asks for page 1, matching the initial MemberPage.
		Connector.RequestAllianceMember(PlayerContext.resource.alliance_id, 1, 0, callback_ConnectorResponse );
	}

	void Update() {
		m_Proc.Execute();
	}

	/// <summary>
	/// Returns false and does nothing when an instance already exists, so this path creates at most
	/// one window; Init runs on the new instance while the UI group is still open.
	/// </summary>
	public static bool Create() {

		if(SingletonBase<MailAlliance>.Instance == null)
		{
			// 初期化
			UIManager.BeginGroup( "mail_child_alliance" );
			MailAlliance alliancemain = UIManager.Instantiate( "Assets/Resources/Prefabs/Mail/ui_mail_alliance.prefab", "ui_fore" ).GetComponent<MailAlliance>();
			alliancemain.Init();
			UIManager.EndGroup();
		}
		else
		{
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// On success with member data, the list is redrawn and input is re-enabled. On failure,
	/// Process is restored so the buttons respond again, but no rows are loaded. On success with
	/// null member data, Func is left unchanged.
	/// </summary>
	public void callback_ConnectorResponse(bool success)
	{
		if ( success ){
			if ( Connector.AllianceMember != null ){
				LoadList();
				m_Proc.Func = Process;
			}
		}else{
			m_Proc.Func = Process;
		}
	}

	public void AddUser( string name ) {

		if ( ! user_list.Contains( name ) ) {
			user_list.Add( name );
		}
	}

	public void DelUser( string name ) {

		if ( user_list.Contains( name ) ) {
			user_list.Remove( name );
		}
	}

	/// <summary>
	/// Each row calls this during Setup to restore its checkbox state.
	/// </summary>
	public bool ChkUser( string name ) {
		return user_list.Contains( name );
	}
	
	/// <summary>
	/// Looks up the mask switch on each paging button so that BackButtonActivate and
	/// ForwardButtonActivate can toggle them.
	/// </summary>
	protected override void OnSingletonAwake () {
		// 静的HACK：ボタン表示用にボタンマスク情報を記録する
		maskTopEvent = m_BackFirst.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskPrevEvent = m_Back10.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskBackwordEvent = m_Back01.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskNextEvent = m_Next01.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskForwardEvent = m_Next10.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskEndEvent = m_NextEnd.gameObject.GetComponent<NGUIWidgetSwitch>();

	}

	/// <summary>
	/// Drops the window references and this UI group, then aborts any member request still in
	/// flight and hides the busy indicator.
	/// </summary>
	protected override void OnSingletonDestroy () {
		m_Proc = null;
		m_ScrollPanel = null;
		m_Window = null;

		UIManager.ClearGroup( "mail_child_alliance" );

		// 通信中断
		if ( Connector != null && Connector.IsConnecting ) {
			SystemFunction.ShowIndicator( false );
			Connector.Abort();
		}
	}
	
	/// <summary>
	/// The close button only disables input on this object; destruction comes later through
	/// ClosedWindow.
	/// </summary>
	private void OnClickClose(GameObject go) {
		SystemFunction.DisableEvents( this.gameObject );
	}

	/// <summary>
	/// When the window finishes opening, the screen is marked ready for input.
	/// </summary>
	private void OpenedWindow(WindowBase win) {
		
		m_Proc.Func = Process;
	}

	private void ClosedWindow(WindowBase win) {
		Destroy( this.gameObject );
	}

	// 初期化
	private void Init() {

		// デリゲートをセット
		m_ScrollPanel.ReplaceDelegate = LoadItem;

		// The close handler is added with +=, while the opened and closed delegates replace
		// whatever was assigned before.
		m_Window.CloseButtonDelegate += OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		m_BackFirst.onClick = this.OnClickFirst;
		m_Back10.onClick = this.OnClickBack10;
		m_Back01.onClick = this.OnClickBack01;
		m_NextEnd.onClick = this.OnClickEnd;
		m_Next10.onClick = this.OnClickNext10;
		m_Next01.onClick = this.OnClickNext01;

		m_BtnAdd.onClick = this.OnClickAdd;
		m_BtnCancel.onClick = this.OnClickCancel;
	}
	
	/// <summary>
	/// Does nothing when run; handlers compare m_Proc.Func against this method to tell the ready
	/// state.
	/// </summary>
	private void Process() {
	
	}

	// スクロールパネルの更新を行う
	private void Refresh() {

		// 連打防止
		AllButtonActivate = false;
		m_ScrollPanel.ClearItem();

		// The paging buttons are masked before this request and the panel is emptied, so nothing
		// can be pressed until LoadList recomputes the masks.
		Connector.RequestAllianceMember(PlayerContext.resource.alliance_id, MemberPage, 0, callback_ConnectorResponse);

		// With Func null, every handler ignores input until callback_ConnectorResponse sets
		// Process again.
		m_Proc.Func = null;
	}

	// 取得したリスト情報を画面に割り当て
	private void LoadList() {

		m_ScrollPanel.ClearItem();

		if (Connector.AllianceMember != null) {
			// 自分宛はOFF
			if ( Connector.AllianceMember.members.Length <= 1 ) {
				// Zero or one member disables the send-to-all button and removes its handler; two
				// or more members enable it.
				m_BtnAll.onClick = null;
				m_BtnAll.GetComponent<UIButton>().isEnabled = false;
			} else {
				m_BtnAll.onClick = this.OnClickAll;
				m_BtnAll.GetComponent<UIButton>().isEnabled = true;
			}

			// StartLoad receives the row count; the panel then calls LoadItem to fill rows.
			m_ScrollPanel.StartLoad(Connector.AllianceMember.members.Length);

			UpdatePageInfo(MemberPage, Connector.AllianceMember.max_page);
		}
	}
	
	// ページ情報の更新 
	private void UpdatePageInfo(int page, int maxpage) {

		// Example: on page 1 of 3 the back buttons are masked off, the forward ones are enabled,
		// and the label reads 1/3. On page 3 of 3 the reverse holds.
		BackButtonActivate = (page>1)?true:false;
		ForwardButtonActivate = (page<maxpage)?true:false;
		m_Page.text = ""+page+"/"+maxpage;
	}

	// スクロールパネル用
	private void LoadItem( int src, int dst, GameObject go ) {

		// dst indexes the current page's members array; an index at or past its length leaves the
		// row as it was.
		SSvAllianceMember	item = null;

		if ( dst < Connector.AllianceMember.members.Length ) {
			item = Connector.AllianceMember.members[dst];
		} 

		if ( item != null ) {
			go.GetComponent<MailAllianceItem>().Setup( item.user_name );
		}
	}

	void OnClickAdd(GameObject go) {

		// Func is cleared first, so a second click before the window closes is ignored.
		if ( m_Proc != null && m_Proc.Func == Process ){
			// 連打防止
			m_Proc.Func = null;

			// 宛先へ移す  
			SingletonBase<MailNew>.Instance.m_FromTo.text = SingletonBase<MailNew>.Instance.m_FromTo.text.Trim();

			// 最終文字のチェック
			int end = SingletonBase<MailNew>.Instance.m_FromTo.text.Length-1;
			// A separating semicolon is added only when the trimmed field is non-empty and does
			// not already end with one. Example: "a;b" becomes "a;b;", then each ticked name is
			// appended as "name;".
			if ( end>=0 && 
				 SingletonBase<MailNew>.Instance.m_FromTo.text.Substring(end,1).Equals(";") != true ) {

				SingletonBase<MailNew>.Instance.m_FromTo.text += ";";
			}

			// 選択者名を追加
			foreach( string str in user_list ) {
				SingletonBase<MailNew>.Instance.m_FromTo.text += str + ";";
			}

			// 4人以上はNG
			SingletonBase<MailNew>.Instance.OnInputCheck(string.Empty);

			// Func stays null after this, and closing leads to ClosedWindow destroying this
			// object.
			m_Window.Close();
		}
	}

	void OnClickCancel(GameObject go) {

		if ( m_Proc != null && m_Proc.Func == Process ){
			// 連打防止
			m_Proc.Func = null;

			// 終了ボタン
			m_Window.Close();
		}
	}

	void OnClickAll(GameObject go) {

		if ( m_Proc != null && m_Proc.Func == Process ){
			// 連打防止
			m_Proc.Func = null;

			// 宛先へ移す  
			SingletonBase<MailNew>.Instance.m_FromTo.text = SingletonBase<MailNew>.Instance.m_FromTo.text.Trim();

			// 最終文字のチェック
			int end = SingletonBase<MailNew>.Instance.m_FromTo.text.Length-1;
			if ( end>=0 && 
				 SingletonBase<MailNew>.Instance.m_FromTo.text.Substring(end,1).Equals(";") != true ) {

				SingletonBase<MailNew>.Instance.m_FromTo.text += ";";
			}

			// Appends the ALLA; token instead of the ticked names; user_list is not read here.
			SingletonBase<MailNew>.Instance.m_FromTo.text += "ALLA;";

			// 4人以上はNG
			SingletonBase<MailNew>.Instance.OnInputCheck(string.Empty);

			m_Window.Close();
		}
	}

	/// <summary>
	/// Ignored unless the screen is ready and no request is pending. On page 1 the page stays 1,
	/// but the list is still reloaded.
	/// </summary>
	void OnClickBack01(GameObject go) {
		if ( m_Proc == null || m_Proc.Func != Process ){
			return;
		}

		if ( Connector.IsConnecting ) {
			return;
		}

		if ( MemberPage > 1 ) {
			--MemberPage;
		}
		Refresh();
	}
	void OnClickNext01(GameObject go) {
		if ( m_Proc == null || m_Proc.Func != Process ){
			return;
		}

		if ( Connector.IsConnecting ) {
			return;
		}

		if ( MemberPage < Connector.AllianceMember.max_page ) {
			++MemberPage;
		}
		Refresh();
	}
	void OnClickBack10(GameObject go) {
		if ( m_Proc == null || m_Proc.Func != Process ){
			return;
		}

		if ( Connector.IsConnecting ) {
			return;
		}

		// Moves back two pages, clamped to 1; from page 2 it goes to 1.
		MemberPage -= 2;
		if ( MemberPage < 1 ) {
			MemberPage = 1;
		}
		Refresh();
	}
	void OnClickNext10(GameObject go) {
		if ( m_Proc == null || m_Proc.Func != Process ){
			return;
		}

		if ( Connector.IsConnecting ) {
			return;
		}

		// Moves forward two pages, clamped to max_page; page 4 of 5 goes to 5.
		MemberPage += 2;
		if ( MemberPage > Connector.AllianceMember.max_page ) {
			MemberPage = Connector.AllianceMember.max_page;
		}
		Refresh();
	}
	void OnClickFirst(GameObject go) {

		if ( m_Proc == null || m_Proc.Func != Process ){
			return;
		}

		if ( Connector.IsConnecting ) {
			return;
		}

		MemberPage = 1;
		Refresh();
	}
	void OnClickEnd(GameObject go) {

		if ( m_Proc == null || m_Proc.Func != Process ){
			return;
		}

		if ( Connector.IsConnecting ) {
			return;
		}

		// Jumps to the last page reported by the latest response.
		MemberPage = Connector.AllianceMember.max_page;
		Refresh();
	}
}

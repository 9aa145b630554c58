/*
 * Runs the top level of the mail scene. A Procedure is stepped every frame: Init builds the
 * background and title, and LoadWait waits for m_ResponseFlg, which SendCompleteConnect sets once
 * the inbox response is stored. LoadWait then creates MailManager, and FadeWait waits for the fade
 * before the procedure goes idle. The class also holds the MailConnector shared by the mail
 * screens and a line-limit validator for mail bodies.
 */
using System;
using UnityEngine;

public class MailMain : SingletonBase<MailMain> {

	private const int MAX_LINE = 20;

	/// <summary>
	/// Static connector shared by MailManager, MailNew and MailReceive, which read the box lists
	/// and the shown message from it.
	/// </summary>
	static private MailConnector m_Connector = new MailConnector();
	public static MailConnector Connector { get { return m_Connector; } }

	private bool m_ResponseFlg;

	private Procedure m_Proc = new Procedure();
	
	void Start () {
		m_Proc.Func = Init;
	}
	
	// Update is called once per frame
	void Update () {
		m_Proc.Execute();
	}

	/// <summary>
	/// Counts newlines in text, up to MAX_LINE. With 19 newlines i ends at 19, so a typed '\n' gets
	/// '\0' but other characters pass. With 20 newlines i reaches 20, so every character gets '\0'.
	/// </summary>
	public static char Validate(string text , char ch)
	{
		int nPos = 0;
		int i = 0;
		for (; i < MAX_LINE; i++) {
			nPos = text.IndexOf("\n", nPos);
			if (nPos < 0) {
				break;
			}
			nPos++;
		}
		
		if (ch == '\n' && i >= MAX_LINE - 1) {
			return '\0';
		}
		if (i >= MAX_LINE) {
			return '\0';
		}

		return ch;
	}

	protected override void OnSingletonAwake(){}
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("mail");
		UIManager.ClearGroup("mail_child");
		
		// Aborts a request still in flight and hides the indicator, so no response arrives after
		// the mail groups are cleared.
		if(m_Connector != null && m_Connector.IsConnecting) { 
			//通信実行中
			SystemFunction.ShowIndicator(false);
			//通信切断
			m_Connector.Abort();
		}
	}
	
	private void SendCompleteFadein()
	{
	}
	
	private void SendCompleteConnect()
	{
		Connector.MailInBox = ConnectManager.Response<MailInBoxResponse>();
		//受信完了フラグON
		m_ResponseFlg = true;
	}
	
	private void SendCompleteAssetBundle()
	{

	}
	
	private void SendCompleteFadeout()
	{
	}
	
	/// <summary>
	/// Back goes to the box list when a message or new-mail view is open; otherwise it leaves the
	/// scene.
	/// </summary>
	private void SendMessageBack()
	{
		if(SingletonBase<MailReceive>.Instance != null ||
		   SingletonBase<MailNew>.Instance != null) {
			SingletonBase<MailManager>.Instance.OnClickReceiveBox();
		}else{
			SceneManager.BackScene();
		}
	}
	
	private void Init()
	{
		UIManager.BeginGroup("mail");
		BgCommon.Create( BgCommon.ButtonNumDef.ONE );
		UIManager.EndGroup ();
		
		BgCommon.title.text = Localization.instance.Get("MAIL_MAIN");
		
		m_Proc.Func = LoadWait;
	}
	
	private void LoadWait()
	{
		if (m_ResponseFlg) {
			m_ResponseFlg = false;
			MailManager.Create();
			m_Proc.Func = FadeWait;
		}
	}
	
	private void FadeWait()
	{
		if (Fade.IsDone) {
			m_Proc.Func = Process;
		}
	}
	
	private void Process()
	{
	}
}

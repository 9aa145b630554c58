/*
 * Composes and sends a new mail in the "mail_child" group. Create builds the screen once, fills in
 * the subject and recipients, and slides it in, hiding the anchor objects while the animation
 * plays. The send button is active only when title, body and recipients are all non-empty, and
 * this is checked again on every submit. Sending splits the recipients on ';'. After sending or
 * going back, control returns to MailManager's box list, the profile screen or the previous scene,
 * whichever exists.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MailNew : SingletonBase<MailNew> {

	public UIInput m_Title;
	public UIInput m_Body;
	public UIInput m_FromTo;
	
	[SerializeField]
	private UIEventListener m_BtnBack;
	[SerializeField]
	private UIEventListener m_BtnSend;
	[SerializeField]
	private UIEventListener m_BtnAlliance;

	[SerializeField]
	private ReportSlideIO m_Slide;
	/// <summary>
	/// Reads through the singleton instance, so it is only usable while a MailNew exists.
	/// </summary>
	public static ReportSlideIO Slide { get { return SingletonBase<MailNew>.Instance.m_Slide; } }

	[SerializeField]
	private GameObject[] m_AnchorObjects;

	private MailConnector m_Connector;

	public static bool Create (string subject , string user_name , int idx , bool reverse = true) {
		if (SingletonBase<MailNew>.Instance == null) {
			//UI処理を有効化
			UIManager.BeginGroup("mail_child");
			
			MailNew mailNew = UIManager.Instantiate("Assets/Resources/Prefabs/Mail/ui_mail_new.prefab" , "ui").GetComponent<MailNew>();
			mailNew.Init(subject , user_name);
			
			//UI処理を無効化
			UIManager.EndGroup();

			BgCommon.ButtonNum(BgCommon.ButtonNumDef.TWO );

			// Anchors are hidden before the slide starts and shown again when it completes.
			Slide.PrePlay = delegate {
				SingletonBase<MailNew>.Instance.SetAnchorObject(false);
			};
			Slide.PlayAnimation(idx , reverse , delegate {
				SingletonBase<MailNew>.Instance.SetAnchorObject(true);
			});
		} else {
			return false;
		}
		return true;
	}
	
	public void OnInputCheck(string str)
	{
		m_BtnSend.gameObject.GetComponent<NGUIWidgetSwitch>().SetActive(!(m_Body.text.Length == 0 || m_Title.text.Length == 0 || m_FromTo.text.Length == 0));
	}

	protected override void OnSingletonAwake(){}
	protected override void OnSingletonDestroy()
	{
		if(m_Connector != null && m_Connector.IsConnecting) { 
			//通信実行中
			m_Connector.Abort();
		}
	}

	private void Init(string subject , string user_name)
	{
		// Titles are cut to 20 characters; a 25-character reply subject keeps its first 20.
		if (subject.Length > 20) {
			m_Title.text = subject.Substring(0 , 20);
		} else {
			m_Title.text = subject;
		}
		m_FromTo.text = user_name;
		m_BtnBack.onClick = OnClickBack;
		m_BtnSend.onClick = OnClickSend;
		m_BtnAlliance.onClick = OnClickAlliance;

		// Limits the body to MAX_LINE lines through MailMain.Validate.
		m_Body.validator = MailMain.Validate;
		m_FromTo.onSubmit = OnInputCheck;
		m_Title.onSubmit = OnInputCheck;
		m_Body.onSubmit = OnInputCheck;
		// Sets the send button for the starting fields; the argument is not read.
		OnInputCheck(string.Empty);
	}

	private void SetAnchorObject(bool dsp)
	{
		foreach (GameObject anchor in m_AnchorObjects) {
			anchor.SetActive(dsp);
		}
	}
	
	private void OnClickSend(GameObject go) 
	{
		if (m_Body.text.Length == 0 || m_Title.text.Length == 0 || m_FromTo.text.Length == 0) {
			return;
		}
		// Empty and blank entries are dropped: "a; ;b;" gives the list a, b and the joined text
		// "a;b".
		string[] arySearchMail = m_FromTo.text.Split(';');
		string strToName = string.Empty;
		List<string> lstToName = new List<string>();

		foreach (string searchMail in arySearchMail) {
			string trimmedMail = searchMail.Trim();
			if(trimmedMail.Length > 0) {
				lstToName.Add(trimmedMail);
			}
		}

		// Joins at most 50 names with ';' and then cuts the trailing separator.
		for (int i = 0, size = Mathf.Min(lstToName.Count , 50); i < size; i++) {
			strToName = strToName + lstToName[i] + ";";
		}
		//最後の文字をカット
		if (strToName.Length > 0) {
			strToName = strToName.Substring(0 , strToName.Length - 1);
		}

		// With more than 50 names, the field is rewritten to the first 50 and a dialog is shown
		// instead of sending.
		if (lstToName.Count > 50) {
			m_FromTo.text = strToName;
			
			SimpleDialog.Open(Localization.instance.Get("MAIL_MAX_SEND_OVER") , "ui_fore" , null , null , null , null);
			return;
		}
		SeManager.PlaySE(87);
		
		// Input stays off until callback_MailSend. A connector is created per send so
		// OnSingletonDestroy aborts only this request.
		SystemFunction.DisableEvents(gameObject, true);
		m_Connector = new MailConnector();

		m_Connector.RequestMailSend(PlayerContext.userID , lstToName.ToArray() , m_Title.text , m_Body.text , callback_MailSend);
	}

	private void callback_MailSend(bool success) 
	{
		if (success) {
			SimpleDialog.Open(Localization.instance.Get("MAIL_SEND_SUCCESS") , "ui_fore" , null , null , null , null);
			// After success the screen leaves through the same path as the back button.
			OnClickBack(null);
		} else {
			SystemFunction.EnableEvents(gameObject, true);
		}
	}

	private void OnClickBack(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject, true);
		if(SingletonBase<MailManager>.Instance != null) {
			SingletonBase<MailManager>.Instance.OnClickReceiveBox();
		}else if(SceneManager.IsExistScene("profile")) {
			// From the profile scene, the screen slides out with index 1 and is destroyed when the
			// animation ends, while the profile top is rebuilt.
			Slide.PlayAnimation(1 , delegate {
				UIManager.ClearGroup("mail_child");
				Destroy(SingletonBase<MailNew>.Instance.gameObject);
			} );
			SingletonBase<ProfileManager>.Instance.m_ButtonSet.SetActive(true);
			ProfileTop.Create (0 , true);
		}else {
			UIManager.ClearGroup("mail_child");
			SceneManager.BackScene();
		}
	}
	
	private void OnClickAlliance(GameObject go)
	{
		MailAlliance.Create();
	}
}

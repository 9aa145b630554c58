/*
 * Shows one message from MailMain.Connector.MailShowMessage in the "mail_child" group. Create
 * builds the view once and re-initialises it on later calls, and LoadList fills the labels and
 * buttons. Reply, next, previous, delete and sender buttons hand control to MailManager or change
 * scene. The protect checkboxes send protect requests and flip the cached flags on success. Most
 * handlers disable input first and rely on a callback or a screen change to restore it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MailReceive : SingletonBase<MailReceive> {

	public UILabel m_Title;
	public UILabel m_Body;
	public UILabel m_From;

	public UIEventListener m_BtnBack;
	public UIEventListener m_BtnResponse;
	public UIEventListener m_BtnNext;
	public UIEventListener m_BtnPrev;
	public UIEventListener m_BtnFrom;
	public UIEventListener m_BtnDel;

	public UICheckbox m_ProtectOn;
	public UICheckbox m_ProtectOff;

	public static bool Create (int mail_id , int mail_view_type) {
		if (SingletonBase<MailReceive>.Instance == null) {
			//UI処理を有効化
			UIManager.BeginGroup("mail_child");
			
			MailReceive mailReceive = UIManager.Instantiate("Assets/Resources/Prefabs/Mail/ui_mail_receive.prefab" , "ui").GetComponent<MailReceive>();
			mailReceive.Init(mail_id , mail_view_type);
			
			//UI処理を無効化
			UIManager.EndGroup();

			BgCommon.ButtonNum(BgCommon.ButtonNumDef.TWO );
		} else {
			// An existing view is reused and refilled with the current message.
			SingletonBase<MailReceive>.Instance.Init(mail_id , mail_view_type);
		}
		return true;
	}

	protected override void OnSingletonAwake(){}
	protected override void OnSingletonDestroy(){}

	private void Init (int mail_id , int mail_view_type)
	{
		m_BtnBack.onClick = OnClickBack;
		m_BtnDel.onClick = OnClickDel;

		m_ProtectOn.onStateChange = OnChangeProtect;
		m_ProtectOff.onStateChange = OffChangeProtect;

		//返信ボタンが無効状態かチェック
		if(MailMain.Connector.MailShowMessage.is_system != 1) {
			m_BtnResponse.GetComponent<UIButton>().isEnabled = true;
			m_BtnResponse.onClick = OnClickResponse;
		}else{
			m_BtnResponse.GetComponent<UIButton>().isEnabled = false;
			m_BtnResponse.onClick = null;
		}

		//通信中の解除はBackMessageで行っているので、test用に入れている
		SingletonBase<MailManager>.Instance.isDone = true;

		if(MailMain.Connector.MailShowMessage != null) {
			LoadList();
		}
	}

	private void LoadList(){
		if (MailMain.Connector.MailShowMessage != null) {

			m_Title.text = MailMain.Connector.MailShowMessage.subject;
			m_Body.text = MailMain.Connector.MailShowMessage.body;
			m_From.text = MailMain.Connector.MailShowMessage.from;

			//プレイヤーの場合
			if(MailMain.Connector.MailShowMessage.is_system != 1) {
				m_BtnFrom.onClick = OnClickFrom;
				// The sender's user id travels as the button parameter and is read back in
				// OnClickFrom.
				m_BtnFrom.parameter = MailMain.Connector.MailShowMessage.from_user_id;
			}else{
				m_BtnFrom.onClick = null;
			}

			CheckButtonUpdate();

			//Nextボタン確認
			if (MailMain.Connector.MailShowMessage.new_mail_id > 0) {
				m_BtnNext.GetComponent<UIButton>().isEnabled = true;
				m_BtnNext.onClick = OnClickNext;
			} else {
				m_BtnNext.GetComponent<UIButton>().isEnabled = false;
			}

			//Prevボタン確認
			if (MailMain.Connector.MailShowMessage.old_mail_id > 0) {
				m_BtnPrev.GetComponent<UIButton>().isEnabled = true;
				m_BtnPrev.onClick = OnClickPrev;
			} else {
				m_BtnPrev.GetComponent<UIButton>().isEnabled = false;
			}
		}
	}

	private void OnClickResponse(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject, true);
		if (SingletonBase<MailManager>.Instance != null) {
			// Compares the first three characters with the localized MAIL_RE text so an existing
			// prefix is not repeated. Subjects shorter than three characters are always prefixed.
			if(MailMain.Connector.MailShowMessage.subject.Length >= 3) {
				if(MailMain.Connector.MailShowMessage.subject.Substring(0 , 3).Equals(Localization.instance.Get("MAIL_RE"))) {
					SingletonBase<MailManager>.Instance.OnClickMail(MailMain.Connector.MailShowMessage.subject , MailMain.Connector.MailShowMessage.from);
				}else {
					SingletonBase<MailManager>.Instance.OnClickMail(Localization.instance.Get("MAIL_RE") + MailMain.Connector.MailShowMessage.subject , MailMain.Connector.MailShowMessage.from);
				}
			}else{
				SingletonBase<MailManager>.Instance.OnClickMail(Localization.instance.Get("MAIL_RE") + MailMain.Connector.MailShowMessage.subject , MailMain.Connector.MailShowMessage.from);
			}
		}else {
			SceneManager.BackScene();
		}
	}
	
	private void OnClickFrom(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject, true);
		if (SingletonBase<MailManager>.Instance != null) {
			// Opens the profile scene with the sender id stored by LoadList.
			SceneManager.ChangeScene("profile" , SceneManager.Type.Object , true , new KeyValuePair<string,object>("user_id" , go.GetComponent<UIEventListener>().parameter));
		}else {
			SceneManager.BackScene();
		}
	}

	private void OnClickBack(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject, true);
		if(SingletonBase<MailManager>.Instance != null) {
			SingletonBase<MailManager>.Instance.OnClickReceiveBox();
		}else {
			SceneManager.BackScene();
		}
	}
	
	private void OnClickNext(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject, true);
		if(SingletonBase<MailManager>.Instance != null) {
			SeManager.PlaySE(87);
			// Passes the current tab as the view type, so navigation stays within the viewed box.
			SingletonBase<MailManager>.Instance.OnClickShowMessage(MailMain.Connector.MailShowMessage.new_mail_box_id , MailMain.Connector.MailShowMessage.new_mail_id , SingletonBase<MailManager>.Instance.CkbBox);
		}else {
			// Without MailManager there is nothing to navigate, so input is restored.
			SystemFunction.EnableEvents(gameObject, true);
		}
	}
	
	private void OnClickPrev(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject, true);
		if(SingletonBase<MailManager>.Instance != null) {
			SeManager.PlaySE(87);
			SingletonBase<MailManager>.Instance.OnClickShowMessage(MailMain.Connector.MailShowMessage.old_mail_box_id , MailMain.Connector.MailShowMessage.old_mail_id , SingletonBase<MailManager>.Instance.CkbBox);
		}else {
			SystemFunction.EnableEvents(gameObject, true);
		}
	}

	private void OnClickDel(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject, true);
		// Both cancel paths re-enable input; OK sends the delete request.
		ConfirmDialog.Open(Localization.instance.Get("MAIL_DELETE") , "ui_fore" , null , null , OnClickMailDelCancel , OnClickMailDelOk , OnClickMailDelCancel );
	}
	
	private void OnClickMailDelOk()
	{
		MailMain.Connector.RequestMailDel(MailMain.Connector.MailShowMessage.mail_box_id , MailMain.Connector.MailShowMessage.mail_id , callback_MailDel);
	}
	
	private void OnClickMailDelCancel()
	{
		SystemFunction.EnableEvents(gameObject, true);
	}

	private void callback_MailDel(bool success)
	{
		if (success) {
			// After a successful delete the box list is shown again; on failure input is restored
			// and the message stays.
			SingletonBase<MailManager>.Instance.OnClickReceiveBox();
		} else {
			SystemFunction.EnableEvents(gameObject, true);
		}
	}

	private void OnChangeProtect(bool state)
	{
		//Offにならない設定
		if(!state) {
			return;
		}
		//Onになんない場合は無視
		if(MailMain.Connector.MailShowMessage.protect_flg == 1) {
			return;
		}
		SystemFunction.DisableEvents(gameObject, true);
		// When able_protect is not 1, the limit dialog is shown and CheckButtonUpdate puts the
		// checkboxes back to the unprotected state.
		if(MailMain.Connector.MailShowMessage.able_protect != 1) {
			//メール保護件数がいっぱい検査
			SimpleDialog.Open(Localization.instance.Get("MAIL_PROTECTION_NUMBER_LIMIT_MAXIMUM") , "ui_fore" , null , null , null , null);
			SystemFunction.EnableEvents(gameObject, true);
			CheckButtonUpdate();
			return;
		}
		MailMain.Connector.RequestMailProtect(MailMain.Connector.MailShowMessage.mail_box_id , MailMain.Connector.MailShowMessage.mail_id , (int)MailConnector.IsMailProtectTypeDef.OFF , callback_MailProtect);
	}

	private void OffChangeProtect(bool state)
	{
		//OnにならないSettingになっているので無視
		if(!state) {
			return;
		}
		//Offになんない場合は無視
		if(MailMain.Connector.MailShowMessage.protect_flg == 0) {
			return;
		}
		SystemFunction.DisableEvents(gameObject, true);
		MailMain.Connector.RequestMailProtect(MailMain.Connector.MailShowMessage.mail_box_id , (int)MailConnector.IsMailProtectTypeDef.OFF , MailMain.Connector.MailShowMessage.mail_id , callback_MailProtect);
	}

	private void callback_MailProtect(bool success)
	{
		SystemFunction.EnableEvents(gameObject, true);
		if (success) {
			// On success protect_flg is flipped between ON and OFF, and able_protect is set to the
			// opposite of the new flag. A mail going from OFF to ON ends with able_protect OFF.
			MailMain.Connector.MailShowMessage.protect_flg = (MailMain.Connector.MailShowMessage.protect_flg == (int)MailConnector.IsMailProtectTypeDef.OFF) ? (int)MailConnector.IsMailProtectTypeDef.ON : (int)MailConnector.IsMailProtectTypeDef.OFF;
			MailMain.Connector.MailShowMessage.able_protect = (MailMain.Connector.MailShowMessage.protect_flg == (int)MailConnector.IsMailProtectTypeDef.OFF) ? (int)MailConnector.IsMailProtectTypeDef.ON : (int)MailConnector.IsMailProtectTypeDef.OFF;
		}
		// Runs even on failure so the checkboxes return to the cached state.
		CheckButtonUpdate();
	}
	
	private void CheckButtonUpdate()
	{
		// For protected mail, On is checked and switched off, Off is switched on, and Delete is
		// hidden. Unprotected mail gets the reverse, so only the box that changes the state can be
		// pressed.
		if(MailMain.Connector.MailShowMessage.protect_flg == (int)MailConnector.IsMailProtectTypeDef.ON) {
			m_ProtectOn.isChecked = true;
			m_ProtectOn.GetComponent<NGUIWidgetSwitch>().SetActive(false);
			m_ProtectOff.GetComponent<NGUIWidgetSwitch>().SetActive(true);
			m_BtnDel.GetComponent<NGUIWidgetSwitch>().SetActive(false);
		}else {
			m_ProtectOff.isChecked = true;
			m_ProtectOn.GetComponent<NGUIWidgetSwitch>().SetActive(true);
			m_ProtectOff.GetComponent<NGUIWidgetSwitch>().SetActive(false);
			m_BtnDel.GetComponent<NGUIWidgetSwitch>().SetActive(true);
		}
	}
}

/*
 * Shows one mail from MailMain.Connector.MailShowMessage: subject, recipients, and a body that
 * reverts to the received text on submit. It also has buttons for the newer and older mail,
 * delete, the recipient list and protect on/off. Create builds the prefab once, and later calls
 * run Init again on the live instance. Delete and protect send requests through the connector,
 * with input on this object disabled until the callbacks re-enable it. CheckButtonUpdate keeps the
 * checkboxes and delete button in line with protect_flg, which callback_MailProtect flips locally
 * after a successful request.
 */
using UnityEngine;

public class MailSendTo : SingletonBase<MailSendTo>
{
    /// <summary>件名.</summary>
    public UILabel m_Title;
    /// <summary>送信先.</summary>
    public UILabel m_To;
    /// <summary>本文.</summary>
    public UIInput m_Body;
    /// <summary>戻るボタン.</summary>
    public UIEventListener m_BtnBack;
    /// <summary>リストボタン.</summary>
    public UIEventListener m_BtnList;
    /// <summary>次へボタン.</summary>
    public UIEventListener m_BtnNext;
    /// <summary>前へ.</summary>
    public UIEventListener m_BtnPrev;
    /// <summary>削除ボタン.</summary>
    public UIEventListener m_BtnDel;
    /// <summary>保護ON.</summary>
    public UICheckbox m_ProtectOn;
    /// <summary>保護OFF.</summary>
    public UICheckbox m_ProtectOff;
    /// <summary>本文を元に戻すために保持しておく.</summary>
    private string m_OrgBody;


    /// <summary>
    /// メール送信先の生成.
    /// </summary>
    /// <param name="mail_id">メールのid.</param>
    /// <param name="mail_view_type">メール見るフラグ.</param>
    public static bool Create(int mail_id, int mail_view_type)
    {
        if (SingletonBase<MailSendTo>.Instance == null)
        {
            UIManager.BeginGroup("mail_child");
            var pb = UIManager.Instantiate("Assets/Resources/Prefabs/Mail/ui_mail_send.prefab", "ui");
            var send = pb.GetComponent<MailSendTo>();
            send.Init(mail_id, mail_view_type);

            UIManager.EndGroup();

            //ボタン数変更
            BgCommon.ButtonNum(BgCommon.ButtonNumDef.ONE);
        }
        else
        {
            // A second call reuses the open screen, rewiring and redrawing it for the current
            // message.
            SingletonBase<MailSendTo>.Instance.Init(mail_id, mail_view_type);
        }
        return true;
    }

    /// <summary>
    /// インスタンス生成時の処理.
    /// </summary>
    protected override void OnSingletonAwake()
    {
    }


    /// <summary>
    /// インスタンス破棄時の処理.
    /// </summary>
    protected override void OnSingletonDestroy()
    {
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="mail_id">メールのid.</param>
    /// <param name="mail_view_type">メール見るフラグ.</param>
    private void Init(int mail_id, int mail_view_type)
    {
        m_BtnBack.onClick = this.OnClickBack;
        m_BtnDel.onClick = this.OnClickDel;
        m_ProtectOn.onStateChange = this.OnChangeProtect;
        m_ProtectOff.onStateChange = this.OffChangeProtect;
        m_BtnList.onClick = this.OnClickList;
        // Submitting the body puts the original text back, so edits are never kept.
        m_Body.onSubmit = onSubmitBody;
        m_Body.validator = MailMain.Validate;
        SingletonBase<MailManager>.Instance.isDone = true;
        // Without a loaded message nothing is drawn.
        if (MailMain.Connector.MailShowMessage != null)
        {
            LoadList();
        }

    }
    /// <summary>
    /// 表示内容の更新.
    /// </summary>
    private void LoadList()
    {
        if (MailMain.Connector.MailShowMessage != null)
        {
            m_Title.text = MailMain.Connector.MailShowMessage.subject;
            m_OrgBody = MailMain.Connector.MailShowMessage.body;
            m_Body.text = m_OrgBody;

            m_To.text = string.Empty;
            // Each name gets a trailing ';' and the last one is cut below, so names A and B give
            // "A;B;" then "A;B". An empty list leaves the label empty.
            foreach (var list in MailMain.Connector.MailShowMessage.send_to_list)
            {
                m_To.text += list.u_name + ";";

            }
            if (m_To.text.Length > 0)
            {
                m_To.text = m_To.text.Substring(0, m_To.text.Length - 1);
            }
        }

        CheckButtonUpdate();

        // A positive new_mail_id means a newer mail exists. Otherwise the button is disabled,
        // though any handler set earlier stays assigned.
        if (MailMain.Connector.MailShowMessage.new_mail_id > 0)
        {
            m_BtnNext.onClick = this.OnClickNext;
            m_BtnNext.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            m_BtnNext.GetComponent<UIButton>().isEnabled = false;
        }
        if (MailMain.Connector.MailShowMessage.old_mail_id > 0)
        {
            m_BtnPrev.onClick = this.OnClickPrev;
            m_BtnPrev.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            m_BtnPrev.GetComponent<UIButton>().isEnabled = false;
        }
    }

    //「リスト」をクリック
    private void OnClickList(GameObject go)
    {
        // Create returns false and does nothing if the list is already open.
        MailSendList.Create();
    }

    /// <summary>
    /// 戻るボタンを押した時.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        // Returns to the box list through MailManager when it exists; otherwise goes back one
        // scene.
        if (SingletonBase<MailManager>.Instance != null)
        {
            SingletonBase<MailManager>.Instance.OnClickReceiveBox();
        }
        else
        {
            SceneManager.BackScene();
        }
    }
    /// <summary>
    /// 進むボタンを押した時.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickNext(GameObject go)
    {
        // Input stays disabled once the request is handed to MailManager. It is re-enabled here
        // only when no MailManager exists.
        SystemFunction.DisableEvents(gameObject, true);
        if (SingletonBase<MailManager>.Instance != null)
        {
            SeManager.PlaySE(87);
            SingletonBase<MailManager>.Instance.OnClickShowMessage(MailMain.Connector.MailShowMessage.new_mail_box_id, MailMain.Connector.MailShowMessage.new_mail_id, SingletonBase<MailManager>.Instance.CkbBox);
        }
        else
        {
            SystemFunction.EnableEvents(gameObject, true);
        }
    }
    /// <summary>
    /// 戻るボタンを押した時.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickPrev(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject, true);
        if (SingletonBase<MailManager>.Instance != null)
        {
            SeManager.PlaySE(87);
            SingletonBase<MailManager>.Instance.OnClickShowMessage(MailMain.Connector.MailShowMessage.old_mail_box_id, MailMain.Connector.MailShowMessage.old_mail_id, SingletonBase<MailManager>.Instance.CkbBox);
        }
        else
        {
            SystemFunction.EnableEvents(gameObject, true);
        }
    }
    /// <summary>
    /// 削除ボタンを押した時.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickDel(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject, true);
        // OnClickMailDelCancel is passed for both non-OK callbacks, so either way out of the
        // dialog re-enables input.
        ConfirmDialog.Open(Localization.instance.Get("MAIL_DELETE"), "ui_fore", null, null, OnClickMailDelCancel, OnClickMailDelOk, OnClickMailDelCancel);
    }

    private void OnClickMailDelOk()
    {
        MailMain.Connector.RequestMailDel(MailMain.Connector.MailShowMessage.mail_box_id, MailMain.Connector.MailShowMessage.mail_id, callback_MailDel);
    }
    //削除をキャンセルした場合の挙動
    private void OnClickMailDelCancel()
    {
        SystemFunction.EnableEvents(gameObject, true);
    }

    private void callback_MailDel(bool success)
    {
        if (success)
        {
            // After deletion the screen returns to the box list, and input stays disabled because
            // the screen is leaving.
            SingletonBase<MailManager>.Instance.OnClickReceiveBox();
        }
        else
        {
            SystemFunction.EnableEvents(gameObject, true);
        }
    }

    /// <summary>
    /// 保護ONボタンを押した.
    /// </summary>
    /// <param name="state"></param>
    private void OnChangeProtect(bool state)
    {
        // onStateChange also fires when a checkbox is cleared. Only a newly checked state acts,
        // and nothing is sent when the mail is already protected.
        if (!state)
        {
            return;
        }
        if (MailMain.Connector.MailShowMessage.protect_flg == 1)
        {
            return;
        }
        SystemFunction.DisableEvents(gameObject, true);

        // An able_protect other than 1 means the protect limit is reached. A dialog explains this,
        // and CheckButtonUpdate puts the checkboxes back to the unprotected state.
        if (MailMain.Connector.MailShowMessage.able_protect != 1)
        {
            SimpleDialog.Open(Localization.instance.Get("MAIL_PROTECTION_NUMBER_LIMIT_MAXIMUM"), "ui_fore", null, null, null, null);
            SystemFunction.EnableEvents(gameObject, true);
            CheckButtonUpdate();
            return;
        }

        // Protect and unprotect use the same request: the mail id goes in the third argument to
        // protect and in the fourth to unprotect, with 0 in the other.
        MailMain.Connector.RequestMailProtect(
            MailMain.Connector.MailShowMessage.mail_box_id,
            MailMain.Connector.MailShowMessage.mail_id,
            0,
            callback_MailProtect);
    }
    /// <summary>
    /// 保護OFFボタンを押した.
    /// </summary>
    /// <param name="state"></param>
    private void OffChangeProtect(bool state)
    {
        if (!state)
        {
            return;
        }
        if (MailMain.Connector.MailShowMessage.protect_flg == 0)
        {
            return;
        }
        SystemFunction.DisableEvents(gameObject, true);

        MailMain.Connector.RequestMailProtect(
            MailMain.Connector.MailShowMessage.mail_box_id,
            0,
            MailMain.Connector.MailShowMessage.mail_id,
            callback_MailProtect);
    }
    /// <summary>
    /// 通信返答、保護.
    /// </summary>
    /// <param name="success"></param>
    private void callback_MailProtect(bool success)
    {
        SystemFunction.EnableEvents(gameObject, true);
        if (success)
        {
            // The local flag is toggled rather than re-read, 0 to 1 or 1 to 0. On failure the flag
            // stays and the checkboxes are reset to it.
            MailMain.Connector.MailShowMessage.protect_flg =
                MailMain.Connector.MailShowMessage.protect_flg == 0 ? 1 : 0;
        }
        CheckButtonUpdate();
    }
    /// <summary>
    /// 本文でenterされた場合.
    /// </summary>
    /// <param name="inputString"></param>
    private void onSubmitBody(string inputString)
    {
        m_Body.text = m_OrgBody;
    }

    /// <summary>
    /// ボタンの状態を更新する.
    /// </summary>
    private void CheckButtonUpdate()
    {
        // A protected mail has ON checked with its switch off, OFF's switch on and delete switched
        // off. An unprotected mail has OFF checked and the reverse switches, with delete on.
        if (MailMain.Connector.MailShowMessage.protect_flg == 1)
        {
            m_ProtectOn.isChecked = true;
            m_ProtectOn.GetComponent<NGUIWidgetSwitch>().SetActive(false);
            m_ProtectOff.GetComponent<NGUIWidgetSwitch>().SetActive(true);
            m_BtnDel.GetComponent<NGUIWidgetSwitch>().SetActive(false);
        }
        else
        {
            m_ProtectOff.isChecked = true;
            m_ProtectOn.GetComponent<NGUIWidgetSwitch>().SetActive(true);
            m_ProtectOff.GetComponent<NGUIWidgetSwitch>().SetActive(false);
            m_BtnDel.GetComponent<NGUIWidgetSwitch>().SetActive(true);
        }
    }
}

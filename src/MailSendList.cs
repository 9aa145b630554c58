/*
 * Shows a pop-up window listing the recipients of the message in
 * MailMain.Connector.MailShowMessage. Create builds it once and returns false if it is already
 * open. Init wires the window and button callbacks and starts the scroll list, whose rows LoadItem
 * fills. A recipient with a positive u_id opens that user's profile scene. Once the window reports
 * it has closed, ClosedWindow destroys the object and clears its UI group.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MailSendList : SingletonBase<MailSendList>
{
    [SerializeField]
    private WindowBase m_Window;

    [SerializeField]
    private UIEventListener m_BtnCancel;

    //リストスクロールパネル
    [SerializeField]
    private NGUIScrollPanel m_ScrollPanel;

    /// <summary>
    /// メール送信先リストの生成.
    /// </summary>
    public static bool Create()
    {
        if (SingletonBase<MailSendList>.Instance == null)
        {

            UIManager.BeginGroup("mail_child_list");
            UIManager.Instantiate("Assets/Resources/Prefabs/Mail/ui_mail_send_list.prefab", "ui_fore");
            // Instance is read straight after Instantiate, so the new object must already be the
            // registered instance by then.
            SingletonBase<MailSendList>.Instance.Init();

            UIManager.EndGroup();

            //ボタン数変更
            BgCommon.ButtonNum(BgCommon.ButtonNumDef.ONE);
        }
        else
        {
            // すでに生成されているため、何もしない
            return false;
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
    private void Init()
    {
        //スクロールパネル設定
        m_ScrollPanel = this.GetComponent<NGUIScrollPanel>();
        // The panel is taken from this GameObject before its row callback is set, replacing any
        // serialized reference.
        m_ScrollPanel.ReplaceDelegate = this.LoadItem;

        //閉じるボタンを押した時
        m_Window.CloseButtonDelegate += this.OnClickClose;

        //開いた後に呼ばれるデリゲード設定
        m_Window.OpenedDelegate = this.OpenedWindow;

        //閉じた後に呼ばれるデリゲード設定
        m_Window.ClosedDelegate = this.ClosedWindow;
        m_BtnCancel.onClick = this.OnClickCancel;

        //リスト作成
        m_ScrollPanel.StartLoad(MailMain.Connector.MailShowMessage.send_to_list.Length);
    }
    /// <summary>
    /// アイテム生成.
    /// </summary>
    /// <param name="src">dstの行先ID.</param>
    /// <param name="dst">設定リストIDの値.</param>
    /// <param name="go">アイテム生成物.</param>
    private void LoadItem(int src, int dst, GameObject go)
    {
        //データ取得
        SSvMailSendList data = null;
        // Rows past the end of send_to_list hide their name button instead of showing stale data.
        if (dst < MailMain.Connector.MailShowMessage.send_to_list.Length)
        {
            data = MailMain.Connector.MailShowMessage.send_to_list[dst];
        }
        if (data != null)
        {
            go.transform.FindChild("btn_name").gameObject.SetActive(true);
            go.transform.FindChild("btn_name/txt_label").GetComponent<UILabel>().text = data.u_name;
            // Only users with a positive u_id get a click handler. Otherwise the handler and
            // parameter are cleared, so a reused row does not keep the previous recipient's link.
            if (data.u_id > 0)
            {
                go.transform.FindChild("btn_name").GetComponent<UIEventListener>().onClick = OnClickName;
                go.transform.FindChild("btn_name").GetComponent<UIEventListener>().parameter = data.u_id;
            }
            else
            {
                go.transform.FindChild("btn_name").GetComponent<UIEventListener>().onClick = null;
                go.transform.FindChild("btn_name").GetComponent<UIEventListener>().parameter = null;
            }
        }
        else
        {
            //非表示
            go.transform.FindChild("btn_name").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 閉じるボタンを押した時.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickClose(GameObject go)
    {
        // Blocks further input on the window while it closes.
        SystemFunction.DisableEvents(gameObject);
    }

    /// <summary>
    /// ウィンドウが閉じた後に呼ばれる処理.
    /// </summary>
    /// <param name="win"></param>
    private void ClosedWindow(WindowBase win)
    {
        // Destroys the window and clears the UI group opened in Create.
        Destroy(gameObject);
        UIManager.ClearGroup("mail_child_list");
    }

    /// <summary>
    /// ウィンドウが開いた後に呼ばれる処理.
    /// </summary>
    /// <param name="win"></param>
    private void OpenedWindow(WindowBase win)
    {
    }
    /// <summary>
    /// 名前をクリックした時の処理.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickName(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject);
        m_Window.Close();
		// The u_id stored on the clicked button is passed to the profile scene as user_id.
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>[] { new KeyValuePair<string, object>("user_id", go.GetComponent<UIEventListener>().parameter) });
    }
    /// <summary>
    /// 表示をやめる処理.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickCancel(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject);
        m_Window.Close();
    }
}

/*
 * Shows one page of the mail box chosen by MailManager.CkbBox (0 received, 1 sent, 2 protected) in
 * a scroll list, with six page buttons. Create builds the prefab once or reloads the live
 * instance. Init wires the buttons, captures the panel's start position, then runs Refresh or
 * LoadList to fill the list. Refresh asks MailMain.Connector for the page in MailManager.Page, and
 * callback_Request either runs LoadList or restores the buttons. m_Proc.Func acts as a busy flag:
 * it is null while a request or scene change is pending and Process when input is accepted, and
 * every click handler checks it first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MailReceiveBox : SingletonBase<MailReceiveBox>
{
    [SerializeField]
    private UIEventListener m_BtnNewMail;

    [SerializeField]
    private UIEventListener m_BtnBlackList;

    [SerializeField]
    private GameObject m_Nothing;

    [SerializeField]
    private UIPanel m_Panel;

    [SerializeField]
    private UIEventListener m_Back01;

    [SerializeField]
    private UIEventListener m_Back10;

    [SerializeField]
    private UIEventListener m_BackFirst;

    [SerializeField]
    private UIEventListener m_Next01;

    [SerializeField]
    private UIEventListener m_Next10;

    [SerializeField]
    private UIEventListener m_NextEnd;

    [SerializeField]
    private UILabel m_Page;

    [SerializeField]
    private NGUIScrollPanel m_ScrollPanel;


    /// <summary>リスト初期位置.</summary>
    private Vector3 TrsZero;

    /// <summary>リスト初期クリップ範囲.</summary>
    private Vector4 ClipZero;

    /// <summary>マスクボタン.</summary>
    private NGUIWidgetSwitch maskTopEvent;

    /// <summary>
    /// These switches sit on the page buttons and are looked up in OnSingletonAwake.
    /// BackButtonActivate toggles the first three (first, back 10, back 1), and
    /// ForwardButtonActivate toggles the other three.
    /// </summary>
    private NGUIWidgetSwitch maskPrevEvent;

    private NGUIWidgetSwitch maskBackwordEvent;

    private NGUIWidgetSwitch maskForwardEvent;

    private NGUIWidgetSwitch maskNextEvent;

    private NGUIWidgetSwitch maskEndEvent;

    /// <summary>処理制御.</summary>
    private Procedure m_Proc = new Procedure();

    /// <summary>
    /// スクロールパネル.
    /// </summary>
    public NGUIScrollPanel ScrollPanel
    {
        get
        {
            return m_ScrollPanel;
        }
    }


    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Ticks m_Proc every frame. Its Func is Process when idle and null while a request is in
        // flight.
        m_Proc.Execute();
    }





    /// <summary>
    /// メール受信ボックスの生成.
    /// </summary>
    /// <param name="refresh">中身を再読み込みするか.</param>
    public static bool Create(bool refresh)
    {
        // The first call builds the box. Later calls reuse the live instance and only reload:
        // refresh true re-requests the page from the server, while false redraws from data the
        // connector already holds.
        if (SingletonBase<MailReceiveBox>.Instance == null)
        {
            UIManager.BeginGroup("mail_child");
            var pb = UIManager.Instantiate("Assets/Resources/Prefabs/Mail/ui_mail_receive_box.prefab", "ui");
            var box = pb.GetComponent<MailReceiveBox>();
            box.Init(refresh);
            UIManager.EndGroup();
            //ボタン数変更
            BgCommon.ButtonNum(BgCommon.ButtonNumDef.ONE);
        }
        else
        {
            if (refresh)
            {
                SingletonBase<MailReceiveBox>.Instance.Refresh();
            }
            else
            {
                SingletonBase<MailReceiveBox>.Instance.LoadList();
            }
        }
        return true;
    }

    /// <summary>
    /// 新規メール.
    /// </summary>
    /// <param name="go"></param>
    public void OnClickNewMail(GameObject go)
    {
        // Ignored while a request or scene change is pending (Func null), after the instance is
        // destroyed (m_Proc null), or while the connector is mid-request.
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        if (MailMain.Connector.IsConnecting)
        {
            return;
        }
        // Hands off to MailManager with both arguments empty.
        SingletonBase<MailManager>.Instance.OnClickMail(string.Empty, string.Empty);
    }


    /// <summary>
    /// インスタンス生成時の処理.
    /// </summary>
    protected override void OnSingletonAwake()
    {
        //戻るボタン(最初)
        maskTopEvent = m_BackFirst.gameObject.GetComponent<NGUIWidgetSwitch>();

        //10戻るボタン
        maskPrevEvent = m_Back10.gameObject.GetComponent<NGUIWidgetSwitch>();

        //戻るボタン
        maskBackwordEvent = m_Back01.gameObject.GetComponent<NGUIWidgetSwitch>();

        //進むボタン
        maskNextEvent = m_Next01.gameObject.GetComponent<NGUIWidgetSwitch>();

        //10進むボタン
        maskForwardEvent = m_Next10.gameObject.GetComponent<NGUIWidgetSwitch>();

        //進むボタン(最後)
        maskEndEvent = m_NextEnd.gameObject.GetComponent<NGUIWidgetSwitch>();

    }

    /// <summary>
    /// 前、次のボタンの有効無効.
    /// </summary>
    public bool AllButtonActivate
    {
        set
        {
            // One value applies to all six page buttons; Refresh uses false to lock them all
            // before a reload.
            BackButtonActivate = value;
            ForwardButtonActivate = value;
        }
    }

    private bool BackButtonActivate
    {
        set
        {
            // Each switch is null-checked because GetComponent returns null when a button has no
            // NGUIWidgetSwitch, and such a button is left alone.
            if (null != maskTopEvent)
            {
                maskTopEvent.SetActive(value);
            }
            if (null != maskPrevEvent)
            {
                maskPrevEvent.SetActive(value);
            }
            if (null != maskBackwordEvent)
            {
                maskBackwordEvent.SetActive(value);
            }
        }
    }

    private bool ForwardButtonActivate
    {
        set
        {
            if (null != maskNextEvent)
            {
                maskNextEvent.SetActive(value);
            }
            if (null != maskForwardEvent)
            {
                maskForwardEvent.SetActive(value);
            }
            if (null != maskEndEvent)
            {
                maskEndEvent.SetActive(value);
            }
        }
    }
    /// <summary>
    /// インスタンス破棄時の処理.
    /// </summary>
    protected override void OnSingletonDestroy()
    {
        // With m_Proc cleared, any click handler that fires after destruction returns early.
        m_Proc = null;
        m_ScrollPanel = null;
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="refresh">中身を再読み込みするか.</param>
    private void Init(bool refresh)
    {
        //初期位置取得
        TrsZero = m_Panel.transform.localPosition;
        // Stored so LoadList can snap the list back to its starting scroll state before each
        // reload. Init must capture these before the first LoadList, or the reset would move the
        // panel to zero.
        ClipZero = m_Panel.clipRange;
        // The scroll panel calls LoadItem to fill each row, passing the mail index the row should
        // show.
        m_ScrollPanel.ReplaceDelegate = this.LoadItem;
        m_BackFirst.onClick = this.OnClickFirst;
        m_Back10.onClick = this.OnClickBack10;
        m_Back01.onClick = this.OnClickBack01;
        m_NextEnd.onClick = this.OnClickEnd;
        m_Next10.onClick = this.OnClickNext10;
        m_Next01.onClick = this.OnClickNext01;
        m_BtnNewMail.onClick = this.OnClickNewMail;
        m_BtnBlackList.onClick = this.OnClickBlackList;
        if (refresh)
        {
            Refresh();
        }
        else
        {
            LoadList();
        }
    }

    /// <summary>
    /// メインプロセス.
    /// </summary>
    private void Process()
    {
    }


    /// <summary>
    /// リストの再読み込み.
    /// </summary>
	private void Refresh()
    {
        // The page buttons stay off until UpdatePageInfo sets them from the new page numbers. A
        // failed request sets them from the page numbers held by MailManager.
        AllButtonActivate = false;  //ボタンを戻る、進むを使用不可に
        if (SingletonBase<MailManager>.Instance.CkbBox == 0)
        {
            MailMain.Connector.RequestMailInBox(SingletonBase<MailManager>.Instance.Page, callback_Request);
        }
        else if (SingletonBase<MailManager>.Instance.CkbBox == 1)
        {
            MailMain.Connector.RequestMailSentBox(SingletonBase<MailManager>.Instance.Page, callback_Request);
        }
        else if (SingletonBase<MailManager>.Instance.CkbBox == 2)
        {
            MailMain.Connector.RequestMailProtectBox(SingletonBase<MailManager>.Instance.Page, callback_Request);
        }
        // Locks input until callback_Request runs. It releases the lock on success and on
        // failure.
        m_Proc.Func = null;
    }
    /// <summary>
    /// Handles the response to any of the three box requests. On success LoadList redraws and
    /// releases the lock. On failure the old rows stay and the buttons follow MailManager's page
    /// numbers: Page 1 of MaxPage 4 leaves back off and forward on.
    /// </summary>
    private void callback_Request(bool success)
    {
        if (success)
        {
            LoadList();
        }
        else
        {
            BackButtonActivate = SingletonBase<MailManager>.Instance.Page > 1;
            ForwardButtonActivate = SingletonBase<MailManager>.Instance.Page < SingletonBase<MailManager>.Instance.MaxPage;
            m_Proc.Func = Process;
        }
    }

    /// <summary>
    /// リスト取得後、中身の再読み込み.
    /// </summary>
    private void LoadList()
    {
        // n is the row the list starts at: the index of the mail whose mail_id matches
        // MailManager.MaidId, or 0 when no mail matches.
        int n = 0;
        m_ScrollPanel.ClearItem();
        // Resets scroll position and clip to the values captured in Init, so a new page starts at
        // the top instead of where the previous page was scrolled.
        m_Panel.transform.localPosition = TrsZero;
        m_Panel.clipRange = ClipZero;
        if (SingletonBase<MailManager>.Instance.CkbBox == 0)
        {
            //受信ボックス
            //「受信したメールはありません」
            m_Nothing.GetComponent<UILabel>().text = Localization.instance.Get("MAIL_NOTHING_RECEIVE");
            // The empty-box label shows only when the page holds no mails.
            m_Nothing.SetActive(MailMain.Connector.MailInBox.mail_list.Length == 0);

            for (int i = 0, max = MailMain.Connector.MailInBox.mail_list.Length; i < max; i++)
            {
                // Stops at the first match, so if ids repeat the earliest row wins.
                if (MailMain.Connector.MailInBox.mail_list[i].mail_id == SingletonBase<MailManager>.Instance.MaidId)
                {
                    n = i;
                    break;
                }
            }
            if (MailMain.Connector.MailInBox != null)
            {
                // Passes the row count and the start row n to the scroll panel, whose rows are
                // filled by LoadItem.
                m_ScrollPanel.StartLoad(MailMain.Connector.MailInBox.mail_list.Length, n);
                UpdatePageInfo(MailMain.Connector.MailInBox.cur_page, MailMain.Connector.MailInBox.max_page);
            }
        }
        else if (SingletonBase<MailManager>.Instance.CkbBox == 1)
        {
            //送信ボックス
            //「送信したメールはありません」
            m_Nothing.GetComponent<UILabel>().text = Localization.instance.Get("MAIL_NOTHING_SEND");
            // Same steps as the received box, using the sent list and its own empty-box text.
            m_Nothing.SetActive(MailMain.Connector.MailSentBox.mail_list.Length == 0);

            for (int i = 0, max = MailMain.Connector.MailSentBox.mail_list.Length; i < max; i++)
            {
                if (MailMain.Connector.MailSentBox.mail_list[i].mail_id == SingletonBase<MailManager>.Instance.MaidId)
                {
                    n = i;
                    break;
                }
            }
            if (MailMain.Connector.MailSentBox != null)
            {
                m_ScrollPanel.StartLoad(MailMain.Connector.MailSentBox.mail_list.Length, n);
                UpdatePageInfo(MailMain.Connector.MailSentBox.cur_page, MailMain.Connector.MailSentBox.max_page);
            }
        }
        else if (SingletonBase<MailManager>.Instance.CkbBox == 2)
        {
            //保護ボックス
            //「保護しているメールはありません」
            m_Nothing.GetComponent<UILabel>().text = Localization.instance.Get("MAIL_NOTHING_PROTECT");
            // Same steps again for the protected list.
            m_Nothing.SetActive(MailMain.Connector.MailProtectBox.mail_list.Length == 0);

            for (int i = 0, max = MailMain.Connector.MailProtectBox.mail_list.Length; i < max; i++)
            {
                if (MailMain.Connector.MailProtectBox.mail_list[i].mail_id == SingletonBase<MailManager>.Instance.MaidId)
                {
                    n = i;
                    break;
                }
            }
            if (MailMain.Connector.MailProtectBox != null)
            {
                m_ScrollPanel.StartLoad(MailMain.Connector.MailProtectBox.mail_list.Length, n);
                UpdatePageInfo(MailMain.Connector.MailProtectBox.cur_page, MailMain.Connector.MailProtectBox.max_page);
            }
        }
        // Releases the input lock. This line is also reached when Create reloads without a server
        // request.
        m_Proc.Func = Process;
    }

    /// <summary>
    /// Back buttons are usable only after page 1 and forward buttons only before maxpage. Page 3 of
    /// 3 enables back, disables forward and shows "3/3".
    /// </summary>
    private void UpdatePageInfo(int page, int maxpage)
    {
        BackButtonActivate = page > 1;
        ForwardButtonActivate = page < maxpage;

        m_Page.text = page + "/" + maxpage;
    }

    /// <summary>
    /// メールアイテム生成.
    /// </summary>
    /// <param name="src">dstの行先ID.</param>
    /// <param name="dst">設定リストIDの値.</param>
    /// <param name="go">アイテム生成物.</param>
    private void LoadItem(int src, int dst, GameObject go)
    {
        // dst indexes the current box's mail_list. An index at or past the end leaves the row
        // object untouched.
        if (SingletonBase<MailManager>.Instance.CkbBox == 0)
        {
            SSvMailRecList mailData = null;
            if (dst < MailMain.Connector.MailInBox.mail_list.Length)
            {
                mailData = MailMain.Connector.MailInBox.mail_list[dst];
            }
            if (mailData != null)
            {
                go.GetComponent<MailListItem>().Setup(mailData);
            }
        }
        else if (SingletonBase<MailManager>.Instance.CkbBox == 1)
        {
            SSvMailSentList mailData = null;
            if (dst < MailMain.Connector.MailSentBox.mail_list.Length)
            {
                mailData = MailMain.Connector.MailSentBox.mail_list[dst];
            }
            if (mailData != null)
            {
                go.GetComponent<MailListItem>().Setup(mailData);
            }
        }
        else if (SingletonBase<MailManager>.Instance.CkbBox == 2)
        {
            SSvMailProtectList mailData = null;
            if (dst < MailMain.Connector.MailProtectBox.mail_list.Length)
            {
                mailData = MailMain.Connector.MailProtectBox.mail_list[dst];
            }
            if (mailData != null)
            {
                go.GetComponent<MailListItem>().Setup(mailData);
            }
        }
    }





    private void OnClickBlackList(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        // Locks input before leaving the scene. Nothing in this class clears the lock again until
        // LoadList runs.
        m_Proc.Func = null;
		SceneManager.ChangeScene("black_list", SceneManager.Type.Object, true, new KeyValuePair<string, object>[0]);
    }

    /// <summary>
    /// 戻る.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack01(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        // On page 1 the page stays at 1, but the list is still re-requested.
        if (SingletonBase<MailManager>.Instance.Page > 1)
        {
            SingletonBase<MailManager>.Instance.Page--;
        }
        Refresh();
    }

    /// <summary>
    /// 進む.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickNext01(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        if (SingletonBase<MailManager>.Instance.Page < SingletonBase<MailManager>.Instance.MaxPage)
        {
            SingletonBase<MailManager>.Instance.Page++;
        }
        Refresh();
    }

    /// <summary>
    /// 10戻る.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack10(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        // Moves back two pages, clamped at 1: page 5 goes to 3, and page 2 goes to 0 and is
        // clamped to 1.
        SingletonBase<MailManager>.Instance.Page -= 2;
        if (SingletonBase<MailManager>.Instance.Page < 1)
        {
            SingletonBase<MailManager>.Instance.Page = 1;
        }
        Refresh();
    }

    /// <summary>
    /// 10進む.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickNext10(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        // Moves forward two pages, clamped at MaxPage: page 4 of 5 becomes 6, then 5.
        SingletonBase<MailManager>.Instance.Page += 2;
        if (SingletonBase<MailManager>.Instance.Page > SingletonBase<MailManager>.Instance.MaxPage)
        {
            SingletonBase<MailManager>.Instance.Page = SingletonBase<MailManager>.Instance.MaxPage;
        }
        Refresh();
    }

    /// <summary>
    /// 戻る(最初へ).
    /// </summary>
    /// <param name="go"></param>
    private void OnClickFirst(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        // Jumps to page 1 and re-requests it even when it is already shown.
        SingletonBase<MailManager>.Instance.Page = 1;
        Refresh();
    }
    /// <summary>
    /// 進む(最後へ).
    /// </summary>
    /// <param name="go"></param>
    private void OnClickEnd(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        // Jumps to the MaxPage that MailManager last recorded.
        SingletonBase<MailManager>.Instance.Page = SingletonBase<MailManager>.Instance.MaxPage;
        Refresh();
    }
}

/*
 * Handles the takeover password form. OK sends a password of 8 to 16 characters for the saved
 * login account, and Cancel goes back. Like its controller, it runs a per-frame Procedure. Init
 * wires the listeners, fills the game ID field and disables OK. WaitReady then waits until the
 * controller sets IsReady and IsPasswordSet, picks the guidance text, and enables OK if the
 * current input already has a valid length. OptionUserTakeoverMain supplies m_CommData before any
 * request can be sent.
 */
using UnityEngine;

public class OptionUserTakeoverUI : MonoBehaviour
{
    public OptionCommData m_CommData;
    #region Script Inspecter Variables

    public UIEventListener m_EventListener_BtnOK = null;				// 「決定」ボタン
    public UIEventListener m_EventListener_BtnCancel = null;			// 「キャンセル」ボタン

    public UIInput m_InputPassword = null;								// パスワード入力（0～9）

    public UIInput m_InputGameID = null;								// ゲームID入力（0～9）

    public UILabel m_Text_Message = null;								// 案内メッセージ

    #endregion

    #region Script Local variables

    private Procedure m_Proc = new Procedure();

    #endregion

    #region Local properties

    /// <summary>
    /// OptionUserTakeoverMain sets this once the connection completes. Until then UpdateButton
    /// keeps OK disabled whatever is typed.
    /// </summary>
    public bool IsReady
    {
        get;
        set;
    }
    public bool IsPasswordSet
    {
        get;
        set;
    }
    #endregion

    #region MonoBehaviour methods

    void Awake()
    {
    }//Awake()

    // Use this for initialization
    void Start()
    {
        m_Proc.Func = Init;
    }//Start()

    // Update is called once per frame
    void Update()
    {
        m_Proc.Execute();
    }//Update()

    void OnDestroy()
    {
    }//OnDestroy()

    #endregion

    #region Local methods

    /// <summary>
    /// ボタンイベント：「決定」
    /// </summary>
    void OnClickButtonOK(GameObject go)
    {
        string gameId;
        {
            gameId = SaveContext.loginAccount;
            // Without a saved login account, nothing is sent and no message is shown.
            if (string.IsNullOrEmpty(gameId))
            {
                return;
            }
        }
        string password = m_InputPassword.text;

        int length = password.Length;
        // The bounds are inclusive: 8 and 16 characters pass, while 7 or 17 open the length
        // warning instead.
        if (length >= 8 && length <= 16) {
            // Both buttons are disabled while the request runs, so neither can be pressed again
            // until its callback.
            SystemFunction.DisableButton(m_EventListener_BtnOK.gameObject);
            SystemFunction.DisableButton(m_EventListener_BtnCancel.gameObject);

            m_CommData.RequestTransferPasswordSet(gameId, password, (bool success) =>
            {
                if (success)
                {
                    SimpleDialog.Open(Localization.instance.Get("OPTION_PASSWORD_ACCEPT_OK"), "overlay", null, () =>
                    {
                        SceneManager.BackScene();
                    }, null, null);
                }
                else
                {
                    SystemFunction.EnableButton(m_EventListener_BtnCancel.gameObject);
                }
            });
        } else {
            ErrorDialogManager.RequestSimple(Localization.instance.Get("OPTION_WARNING_ACCOUNT_TAKEOVER_PASS_LENGTH"), "overlay", null, null, null, null);
        }
    }//OnClickButtonOK()

    void OnSubmit(string inputString)
    {
        // Submitting the game ID field puts the saved account back, which discards any edit.
        m_InputGameID.text = SaveContext.loginAccount;
    }//OnSubmit()

    void OnSubmitPassword(string inputString)
    {
        // OK is re-evaluated only when the password field is submitted, not on every keystroke.
        UpdateButton(inputString);
    }//OnSubmitPassword()

    void UpdateButton(string inputString)
    {
        if (IsReady && inputString.Length >= 8 && inputString.Length <= 16)
        {
            SystemFunction.EnableButton(m_EventListener_BtnOK.gameObject);
            return;
        }
        SystemFunction.DisableButton(m_EventListener_BtnOK.gameObject);
    }

    void Init()
    {
        m_EventListener_BtnOK.onClick += new UIEventListener.VoidDelegate(OnClickButtonOK);
        m_EventListener_BtnCancel.onClick += delegate
        {
            SceneManager.BackScene();
        };
        SystemFunction.DisableButton(m_EventListener_BtnOK.gameObject);

        m_InputGameID.onSubmit += OnSubmit;
        m_InputGameID.text = SaveContext.loginAccount;

        m_InputPassword.text = string.Empty;
        m_InputPassword.onSubmit += OnSubmitPassword;

        m_Text_Message.text = Localization.instance.Get("OPTION_MESSAGE_PASSWORD_COMM");

        m_Proc.Func = WaitReady;
    }

    void WaitReady()
    {
        if (IsReady)
        {
            if (IsPasswordSet)
            {
                m_Text_Message.text = Localization.instance.Get("OPTION_MESSAGE_PASSWORD_SET");
                // With a password already set, the empty field shows 16 asterisks as its
                // placeholder. The text itself stays empty.
                m_InputPassword.defaultText = new string('*', 16);
            }
            else
            {
                m_Text_Message.text = Localization.instance.Get("OPTION_MESSAGE_PASSWORD");
            }
            // Re-checks OK against whatever was typed before the ready flag arrived.
            UpdateButton(m_InputPassword.text);
            m_Proc.Func = Process;
        }
    }

    void Process()
    {


    }
    #endregion
}//OptionUserTakeoverUI

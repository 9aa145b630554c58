/*
 * Drives the account takeover screen as a per-frame state machine: Update runs whatever
 * m_Proc.Func holds, moving from Init to WaitComm to Wait. Init builds the UI group and the
 * communication data object, then hands that object to the UI. WaitComm waits for the connection
 * flag set in SendCompleteConnect, then tells the UI whether a password exists and that it is
 * ready. OnSingletonDestroy clears the UI group and destroys the communication object.
 */
using UnityEngine;

public partial class OptionUserTakeoverMain : SingletonBase<OptionUserTakeoverMain>
{
    #region Script local variables

    private Procedure m_Proc = new Procedure();
    
    private OptionUserTakeoverUI m_UI = null;				// UI

    private OptionCommData m_CommData = null;

    #endregion

    #region MonoBehaviour methods

    void Start()
    {
        m_Proc.Func = Init;
    }//Start()

    // Update is called once per frame
    void Update()
    {
        m_Proc.Execute();
    }//Update()

    protected override void OnSingletonAwake()
    {
    }//OnSingletonAwake()

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("option_user_takeover");
        if (m_CommData != null)
        {
            Object.Destroy(m_CommData.gameObject);
        }
    }//OnSingletonDestroy()

    #endregion

    #region Local methods

    void Init()
    {
        UIManager.BeginGroup("option_user_takeover");
        BgCommon.Create(BgCommon.ButtonNumDef.ONE);
        BgCommon.title.text = Localization.instance.Get("OPTION_ACCOUNT_TAKEOVER");
        {
            m_UI = UIManager.Instantiate("Assets/Resources/Prefabs/Option/ui_option_user_takeover.prefab", "ui").GetComponent<OptionUserTakeoverUI>();
        }
        UIManager.EndGroup();

        {
            GameObject instance = ResourceLoader.Instantiate("Assets/Resources/Prefabs/Option/option_comm_data.prefab") as GameObject;
            m_CommData = instance.GetComponent<OptionCommData>();
        }
        m_UI.m_CommData = m_CommData;
        m_Proc.Func = WaitComm;
    }//Init()

    void WaitComm()
    {
        if (m_CompleteConnect)
        {
            // A null response counts as no password set. Otherwise a flag_pass of 0 means none is
            // set.
            m_UI.IsPasswordSet = !(m_WorldSelect == null || m_WorldSelect.flag_pass == 0);
            m_UI.IsReady = true;
            m_Proc.Func = Wait;
        }
    }//WaitComm

    void Wait()
    {
    }


    #endregion
}//OptionUserTakeoverMain

/*
 * A start confirmation dialog whose OK and Cancel buttons each run their optional callback and
 * then close the window. The window's closed event passes this instance to ClosedDelegate, so the
 * owner can tell which dialog closed. Callbacks are read only when a button is pressed, so they
 * can be assigned at any time after instantiation.
 */
using UnityEngine;

public class OptionBundleDownloadDialogConfirmStart : MonoBehaviour
{
    public WindowBase m_WindowBase;
    public UIEventListener m_EventListener_BtnOK;
    public UIEventListener m_EventListener_BtnCancel;


    public System.Action OKButtonDelegate { get; set; }
    public System.Action CancelButtonDelegate { get; set; }
    public System.Action<OptionBundleDownloadDialogConfirmStart> ClosedDelegate { get; set; }

    void Awake ()
    {
	}
	
	
	void Start () 
    {
        m_EventListener_BtnOK.onClick += (go) =>
            {
            if (OKButtonDelegate != null)
            {
                OKButtonDelegate();
            }
            Close(); };

        m_EventListener_BtnCancel.onClick += (go) =>
            {
               if (CancelButtonDelegate != null)
               {
                   CancelButtonDelegate();
               }
               Close();
            };

        // 閉じたときのデリゲート
        m_WindowBase.ClosedDelegate += (wb) =>
            {
                if (ClosedDelegate != null)
                {
                    ClosedDelegate(this);
                }
            };
	}
	
	
	void Update () 
    {
	}

    void OnDestroy()
    {
    }

    public void Close()
    {
        m_WindowBase.Close();
    }
}

/*
 * A passive main panel for the bundle download screen. It forwards start and back clicks to
 * optional callbacks and exposes the description label and the enabled state of both buttons as
 * properties. The enable properties are write-only, and OptionBundleDownloadView sets them every
 * frame.
 */
using UnityEngine;

public class OptionBundleDownloadDialogMain : MonoBehaviour
{
    public UIEventListener m_EventListener_BtnStart;
    public UIEventListener m_EventListener_BtnBack;
    public UILabel m_TextDescription;


    public System.Action StartButtonDelegate { get; set; }
    public System.Action BackButtonDelegate { get; set; }

    public string DescriptionText
    {
        get
        {
            return m_TextDescription.text;
        }
        set
        {
            m_TextDescription.text = value;
        }
    }

    public bool StartButtonEnable
    {
        set
        {
            m_EventListener_BtnStart.GetComponent<UIButton>().isEnabled = value;
        }
    }

    public bool BackButtonEnable
    {
        set
        {
            m_EventListener_BtnBack.GetComponent<UIButton>().isEnabled = value;
        }
    }

    void Awake ()
    {
	}
	
	
	void Start () 
    {
        m_EventListener_BtnStart.onClick += (go) => { if (StartButtonDelegate != null) StartButtonDelegate(); };
        m_EventListener_BtnBack.onClick += (go) => { if (BackButtonDelegate != null) BackButtonDelegate(); };
	}
	
	
	void Update () 
    {
	}

    void OnDestroy()
    {
    }

}

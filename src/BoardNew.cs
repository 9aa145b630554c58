/*
 * Provides the compose screen for a new thread or a reply, chosen by the thread id: a negative id
 * starts a thread, and any other id replies to that thread and locks the subject to the thread's
 * current subject. OnClickWrite sends the text through BoardMain's connector while BoardManager's
 * procedure is cleared as a busy flag. callback_Write pops the back stack, and on success sets a
 * flag that the next Update uses to leave for the thread or list screen with its cached response
 * cleared.
 */
using UnityEngine;

public class BoardNew : SingletonBase<BoardNew>
{
	private const int MAX_LINE = 10;

	public UIInput m_InpBody = null;
	public UIInput m_InpSubject = null;
	public UIEventListener m_BtnWrite = null;
	public UIEventListener m_BtnBack = null;

	private int m_ThreadId;

	private bool m_Refresh;

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (m_Refresh)
		{
			m_Refresh = false;
			if (m_ThreadId >= 0)
			{
				BoardMain.Instance.Connector.AllianceBbsThread = null;
				BoardManager.Instance.BackThread();
			}
			else
			{
				BoardMain.Instance.Connector.AllianceBbs = null;
				BoardManager.Instance.BackTop();
			}
		}
	}

	public static bool Create(int thread_id)
	{
		if (BoardNew.Instance == null)
		{
			UIManager.BeginGroup("board_child");
			BoardNew go = UIManager.Instantiate("Assets/Resources/Prefabs/Board/ui_board_new.prefab", "ui").GetComponent<BoardNew>();
			go.Init(thread_id);
			UIManager.EndGroup();
			BgCommon.Create(BgCommon.ButtonNumDef.TWO);
		}
		else
		{
			// An existing instance is reused and simply rebound to the new thread id.
			BoardNew.Instance.Init(thread_id);		
		}
		return true;		
	}
	
    protected override void OnSingletonAwake()
    {
    }
	
    protected override void OnSingletonDestroy()
    {
    }

	private void Init(int thread_id)
	{
		m_ThreadId = thread_id;

		if (m_ThreadId >= 0)
		{
			m_InpSubject.text = BoardMain.Instance.Connector.AllianceBbsThread.subject;
			m_InpSubject.enabled = false;
			m_InpSubject.GetComponent<UIButton>().isEnabled = false;
		}
		
		m_BtnWrite.parameter = m_ThreadId;
		m_BtnWrite.onClick = OnClickWrite;
		// The write button stays switched off until OnSubmitCheck sees a non-empty subject and
		// body.
		m_BtnWrite.GetComponent<NGUIWidgetSwitch>().SetActive(false);

		m_BtnBack.parameter = m_ThreadId;
		m_BtnBack.onClick = OnClickBack;
		
		m_InpSubject.onSubmit = OnSubmitCheck;
		m_InpBody.onSubmit = OnSubmitCheck;
		m_InpBody.validator = Validate;
	}
	
	private void OnClickBack(GameObject go)
	{
		BoardMain.ObjStacker.Pop();
		if (m_ThreadId >= 0)
		{
			BoardManager.Instance.BackThread();
		}
		else
		{
			BoardManager.Instance.BackTop();
		}
	}

    private void OnClickWrite(GameObject go)
	{
		// A null procedure means a request is already pending, so a second tap sends nothing.
		if (BoardManager.Instance.Proc == null)
		{
			return;
		}
        if (m_InpSubject.text.Length < 1)
        {
            return;
        }
		if (m_InpBody.text.Length < 1)
		{
			return;
		}
		
		SeManager.PlaySE(87);
		
		BoardManager.Instance.Proc = null;
		
		if (m_ThreadId >= 0)
		{
			if (m_InpBody.text.Length > 400)
			{
				m_InpBody.text = m_InpBody.text.Substring(0, 400);
			}
			BoardMain.Instance.Connector.RequestAllianceBbsRes(m_ThreadId, m_InpBody.text, callback_Write);
		}
		else
		{
			if (m_InpBody.text.Length > 400)
			{
				m_InpBody.text = m_InpBody.text.Substring(0, 400);
			}
			if (m_InpSubject.text.Length > 20)
			{
				m_InpSubject.text = m_InpSubject.text.Substring(0, 20);
			}
			BoardMain.Instance.Connector.RequestAllianceBbsNewThread(m_InpSubject.text, m_InpBody.text, callback_Write);
		}
    }

    private void callback_Write(bool success)
    {
		BoardMain.ObjStacker.Pop();
		
		if (success)
		{
			SimpleDialog.Open(Localization.instance.Get("BBS_WRITE_SUCCESS"), "ui_fore");
        	m_Refresh = true;
		}
		else
		{
			SimpleDialog.Open(Localization.instance.Get("BBS_WRITE_FAILD"), "ui_fore");
        	// On failure the screen stays open and Process is restored, so paging works again and
        	// another write can be attempted.
        	BoardManager.Instance.Proc = BoardManager.Process;
		}
    }

    private void OnSubmitCheck(string str)
	{
		if (str.Length > 0 && m_InpSubject.text.Length > 0 && m_InpBody.text.Length > 0)
		{
			m_BtnWrite.GetComponent<NGUIWidgetSwitch>().SetActive(true);
		}
		else
		{
			m_BtnWrite.GetComponent<NGUIWidgetSwitch>().SetActive(false);
		}
	}

	private char Validate(string text, char ch)
	{
		int index = 0;
		int count = 0;
		for (; count < MAX_LINE; count++)
		{
			index = text.IndexOf("\n", index);
			if (index < 0)
			{
				break;
			}
			index++;
		}
		// With MAX_LINE 10, text that already holds 9 newlines rejects a further newline, capping
		// input at 10 lines; returning '\0' drops the typed character.
		if (ch == '\n' && count >= MAX_LINE - 1)
		{
			return '\0';
		}
		// Reached when the text already has 10 or more newlines, in which case every character is
		// refused.
		if (count >= MAX_LINE)
		{
			return '\0';
		}
		return ch;
	}
}

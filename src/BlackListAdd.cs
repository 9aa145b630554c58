/*
 * Opens a popup where the player types a user name to block. Create opens it only when no instance
 * exists, and Init wires the window callbacks and the OK button. OK sends a register request
 * through BlackListMain's shared connector. On success, the returned list and page counts are
 * copied into the shared list response. The caller's delegate is then invoked at most once, with
 * false on close and with the result after the request.
 */
using System;
using UnityEngine;

public class BlackListAdd : SingletonBase<BlackListAdd> {
	[SerializeField]
	private UIEventListener m_BtnOk;

	[SerializeField]
	private UIInput m_InpName;

	[SerializeField]
	private WindowBase m_Window;

	private Action<bool> m_Delegate;

	/// <summary>
	/// Returns false and opens nothing when a popup already exists.
	/// </summary>
	public static bool Create(Action<bool> dlgt)
	{
		if(BlackListAdd.Instance != null)
		{
			return false;
		}

		UIManager.BeginGroup("black_list_child");

		GameObject go = UIManager.Instantiate("Assets/Resources/Prefabs/BlackList/ui_black_list_input_name.prefab", "ui_fore");
		go.GetComponent<BlackListAdd>().Init(dlgt);

		UIManager.EndGroup();

		return true;
	}

	private void Init(Action<bool> dlgt)
	{
		m_Window.CloseButtonDelegate = this.OnClickClose;
		m_Window.OpenedDelegate = this.OpenedWindow;
		m_Window.ClosedDelegate = this.ClosedWindow;

		m_BtnOk.onClick = this.OnClickOk;

		m_Delegate = dlgt;
	}

	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);

		if(m_Delegate != null)
		{
			m_Delegate(false);
			// Clearing the delegate keeps it from firing a second time.
			m_Delegate = null;
		}
	}

	private void OpenedWindow(WindowBase win)
	{
	}

	private void ClosedWindow(WindowBase win)
	{
		// Closing destroys the popup and clears its UI group.
		Destroy(gameObject);

		UIManager.ClearGroup("black_list_child");
	}

	private void OnClickOk(GameObject go)
	{
		// An empty name is ignored and input stays enabled.
		if(m_InpName.text.Length < 1)
		{
			return;
		}

		SystemFunction.DisableEvents(gameObject);

		BlackListMain.Connector.BlockuserRegist = null;
		BlackListMain.Connector.RequestBlockuserRegist(m_InpName.text, this.callback_OnClickOk);
	}

	private void callback_OnClickOk(bool success)
	{
		if(success)
		{
			// Copies the register reply into the shared list response, which BlackListTop redraws
			// from.
			BlackListMain.Connector.BlockuserList.blockuser_list = BlackListMain.Connector.BlockuserRegist.blockuser_list;
			BlackListMain.Page = BlackListMain.Connector.BlockuserRegist.cur_page;
			BlackListMain.Connector.BlockuserList.max_page = BlackListMain.Connector.BlockuserRegist.max_page;
		}

		m_Window.Close();

		if(m_Delegate != null)
		{
			m_Delegate(success);
			m_Delegate = null;
		}
	}
}

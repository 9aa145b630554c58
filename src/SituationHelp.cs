/*
 * A help window that closes from the OK button or its own close button. The close handler first
 * disables events on this object, and the GameObject is destroyed once WindowBase reports the
 * window closed.
 */
using UnityEngine;

public class SituationHelp : MonoBehaviour
{
	[SerializeField]
	private UIEventListener m_BtnOk;
    [SerializeField]
	private WindowBase m_Window;

	private void Awake()
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		m_BtnOk.onClick = delegate(GameObject go)
		{
			m_Window.Close();
		};
	}

	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject);
	}

	private void OpenedWindow(WindowBase win)
	{
	}

	private void ClosedWindow(WindowBase win)
	{
		Destroy(gameObject);
	}
}

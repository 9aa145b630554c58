/*
 * Shows an exit button that opens a confirm window. OK closes the window and sets a flag. Cancel
 * only closes it. Closing hides the window and fades both buttons. It then calls on_exit, but only
 * if OK was chosen. Create builds the panel inside the "tutorial_exit" UI group, so Delete can
 * remove it by clearing that group.
 */
using System;
using UnityEngine;

public class TutorialExitController : MonoBehaviour
{
	private const string GROUP_NAME = "tutorial_exit";

	[SerializeField]
	private UIEventListener m_EventExit;

	[SerializeField]
	private GameObject m_WindowObject;

	[SerializeField]
	private WindowBase m_Window;

	[SerializeField]
	private UIEventListener m_EventOk;

	[SerializeField]
	private UIEventListener m_EventCancel;

	private bool m_ExitOk;

	public static TutorialExitController Create(string layer, Action on_exit = null)
	{
		TutorialExitController tutorialExitController = null;
		UIManager.BeginGroup("tutorial_exit");
		GameObject go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Tutorial/exit_controller.prefab", layer);
		tutorialExitController = go.GetComponent<TutorialExitController>();
		tutorialExitController.Set(on_exit);
		UIManager.EndGroup();
		return tutorialExitController;
	}

	public static void Delete()
	{
		UIManager.ClearGroup("tutorial_exit");
	}

	private void Set(Action on_exit = null)
	{
		// The OK and Cancel handlers are bound only after the window first opens, so they are not
		// set before Open.
		m_Window.OpenedDelegate = delegate
		{
			m_EventOk.onClick = delegate
			{
				m_Window.Close();
				m_ExitOk = true;
			};
			m_EventCancel.onClick = delegate
			{
				m_Window.Close();
			};
		};
		m_Window.ClosedDelegate = delegate
		{
			m_WindowObject.SetActive(false);
			// Both button sprites go back to zero alpha, so they start faded the next time the
			// window opens.
			m_EventOk.GetComponent<UIButtonPlayAnimation>().target.GetComponent<UISprite>().alpha = 0f;
			m_EventCancel.GetComponent<UIButtonPlayAnimation>().target.GetComponent<UISprite>().alpha = 0f;
			if (m_ExitOk && on_exit != null)
			{
				on_exit();
			}
		};
		m_EventExit.onClick = delegate
		{
			// The window object is activated before Open is called.
			m_WindowObject.SetActive(true);
			m_Window.Open();
		};
	}
}

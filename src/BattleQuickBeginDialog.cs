/*
 * Join dialog for quick battle. Create instantiates the prefab on the given layer, wires the
 * window callbacks and returns the prefab root. Joining closes the window, blocks input on the
 * quick-battle top view if that singleton exists, and switches scene. Closing blocks input on this
 * object, and the closed callback destroys it.
 */
using System;
using UnityEngine;

public class BattleQuickBeginDialog : MonoBehaviour 
{
	public WindowBase m_WindowBase;
	public UIEventListener m_BtnJoin;

	public static GameObject Create(string layer)
	{
		GameObject parent = UIManager.Instantiate("Assets/Resources/Prefabs/BattleQuick/battle_quick_begin.prefab", layer);
		BattleQuickBeginDialog dialog = parent.GetComponentInChildren<BattleQuickBeginDialog>();
		dialog.Setup();
		return parent;
	}

	private void Setup()
	{
		m_WindowBase.CloseButtonDelegate = OnClickClose;
		m_WindowBase.OpenedDelegate = OpenedWindow;
		m_WindowBase.ClosedDelegate = ClosedWindow;

		m_BtnJoin.onClick += delegate {
			m_WindowBase.Close();

			if (SingletonBase<BattleQuickMain>.Instance != null) {
				SystemFunction.DisableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);
			}
			SceneManager.ChangeScene("battle_quick_vs", SceneManager.Type.Object);
		};
	}

	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
	}

	private void OpenedWindow(WindowBase win)
	{
	}

	private void ClosedWindow(WindowBase win)
	{
		Destroy(gameObject);
	}
}

/*
 * Opens the build list window when the singleton wakes and registers it under a UI group so that
 * destruction can clear it. When the window finishes, the build list scene is removed and the
 * colony main UI comes back.
 */
using UnityEngine;

/// <summary>
/// ビルド一覧メイン.
/// </summary>
public class ColonyBuildListMain : SingletonBase<ColonyBuildListMain>
{
	/// <summary>
	/// ウィンドウ縦位置.
	/// </summary>
	[SerializeField]
	private int m_PanelDepth;

	private ColonyWindowBuildList m_Window;

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("build_list_window");
		m_Window = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldLst) + "main.prefab", "ui", UIAnchor.Side.Center, null, null, m_PanelDepth).GetComponent<ColonyWindowBuildList>();
		m_Window.FinishedDelegate = Finished;
		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("build_list_window");
		m_Window = null;
	}
	
	/// <summary>
	/// 表示の終了.
	/// </summary>
	private void Finished()
	{
		SceneManager.RemoveScene("colony_build_list");

		ColonyBase.Instance.ShowMainUI();
	}
}

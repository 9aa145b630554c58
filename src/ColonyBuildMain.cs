/*
 * Opens the build window as a singleton under its own UI group. When the window finishes, the
 * colony_build scene is removed and the main UI is restored.
 */
using UnityEngine;

/// <summary>
/// ビルド機能メイン.
/// </summary>
public class ColonyBuildMain : SingletonBase<ColonyBuildMain>
{
	/// <summary>
	/// ウィンドウ縦位置.
	/// </summary>
	[SerializeField]
	private int m_PanelDepth;

	private ColonyWindowBuild m_Window;

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("build_window");
		var window = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBld) + "main.prefab", "ui", UIAnchor.Side.Center, null, null, m_PanelDepth);
		m_Window = window.GetComponent<ColonyWindowBuild>();
		m_Window.FinishedDelegate = Finished;
		UIManager.EndGroup();

		// In the repair tutorial the sequencer advances both when the window opens and when it is
		// torn down.
		if ( TutorialManager.IsColonyBuildRepair )
		{
			ColonyTutorialSequencer.Instance.Execute();
		}
	}
	
	/// <summary>
	/// 終端.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("build_window");
		m_Window = null;
		if ( TutorialManager.IsColonyBuildRepair )
		{
			ColonyTutorialSequencer.Instance.Execute();
		}
	}

	/// <summary>
	/// 表示の終了.
	/// </summary>
	private void Finished()
	{
		SceneManager.RemoveScene("colony_build");

		ColonyBase.Instance.ShowMainUI();
	}
}

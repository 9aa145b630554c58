/*
 * Opens the window from the WinUniqBldup path under the buildup UI group and removes the
 * colony_buildup scene when the window finishes; unlike the build windows, it does not call
 * ShowMainUI.
 */
using UnityEngine;

/// <summary>
/// ユニーク施設強化メイン.
/// </summary>
public class ColonyBuildupMain : SingletonBase<ColonyBuildupMain>
{
	/// <summary>
	/// ウィンドウ縦位置.
	/// </summary>
	[SerializeField]
	private int m_PanelDepth;

	private ColonyWindowBuildup m_Window;

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("buildup");
		var window = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinUniqBldup) + "main.prefab", "ui", UIAnchor.Side.Center, null, null, m_PanelDepth);
		m_Window = window.GetComponent<ColonyWindowBuildup>();
		m_Window.FinishedDelegate = Finished;
		UIManager.EndGroup();
	}
	
	/// <summary>
	/// 終端.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("buildup");
		m_Window = null;
	}

	/// <summary>
	/// 表示の終了.
	/// </summary>
	private void Finished()
	{
		SceneManager.RemoveScene("colony_buildup");
	}
}

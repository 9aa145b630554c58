/*
 * On singleton awake, this opens the obstacle window prefab inside the `obstacle_window` UI group.
 * The window's finish callback removes the `colony_obstacle` scene. Destroy clears that group and
 * drops the window reference.
 */
using UnityEngine;

public class ColonyObstacleMain : SingletonBase<ColonyObstacleMain>
{
	#region Field

	ColonyWindowObstacle m_Window;

	#endregion

	#region SingletonBase
	
	/// <summary>
	/// 生成
	/// </summary>
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("obstacle_window");
		
		m_Window = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinObst) + "main.prefab", "ui").GetComponent<ColonyWindowObstacle>();
		m_Window.FinishedDelegate = Finished;
		
		UIManager.EndGroup();
	}
	
	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("obstacle_window");
		
		m_Window = null;
	}

	/// <summary>
	/// 終了
	/// </summary>
	private void Finished()
	{
		SceneManager.RemoveScene("colony_obstacle");
	}
	#endregion
}

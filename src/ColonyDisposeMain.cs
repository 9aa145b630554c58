/*
 * Runs the building-dispose screen as a singleton. On awake, it creates the dispose window inside
 * a "dispose_window" UI group at m_PanelDepth and sets the window's FinishedDelegate to Finished,
 * which removes the "colony_dispose" scene. On destroy, it clears that group and drops the window
 * reference.
 */
using UnityEngine;

// 撤去メイン

public class ColonyDisposeMain : SingletonBase<ColonyDisposeMain> 
{
	//----------------------------------------------
	// Inspector
	//----------------------------------------------
	[SerializeField] private int m_PanelDepth;			//!< 撤去ウィンドウの深さ


	// 非公開メンバ 
	private ColonyWindowDispose m_Window;

	//------------------------------------------------------------
	// 開始
	//------------------------------------------------------------
	private void Start()
	{

	}
	
	// 更新
	//------------------------------------------------------------
	private void Update()
	{
		
	}

	//------------------------------------------------------------
	// 初期化
	//------------------------------------------------------------
	protected override void OnSingletonAwake()
	{
		// Creating the window between BeginGroup and EndGroup puts it in the group that
		// ClearGroup("dispose_window") removes in OnSingletonDestroy.
		UIManager.BeginGroup("dispose_window");

		// ウィンドウ生成
		m_Window = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinUniqDisp) + "main.prefab", "ui", UIAnchor.Side.Center, null, null, m_PanelDepth).GetComponent<ColonyWindowDispose>();
		m_Window.FinishedDelegate = Finished;

		UIManager.EndGroup();

		return;
	}

	//------------------------------------------------------------
	// 破棄（通常）
	//------------------------------------------------------------
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("dispose_window");

		// ウィンドウ削除
		m_Window = null;

		return;
	}
	
	// 終了
	//------------------------------------------------------------
	private void Finished()
	{
        // Removing the scene is the only thing Finished does. Any teardown of the window is left
        // to OnSingletonDestroy.
        SceneManager.RemoveScene("colony_dispose");
	}
}

/*
 * Singleton that opens the building management window on "ui_fore", at the serialized depth,
 * inside the "management" UI group. It removes the "colony_bldg_management" scene when the window
 * finishes and clears the group on destroy.
 */
using UnityEngine;

/// <summary>
/// 建物管理メインクラス.
/// </summary>
public class ColonyBldgManagementMain : SingletonBase< ColonyBldgManagementMain >
{
	[SerializeField]
	private int							m_PanelDepth;				// パネルの深度.

	#region メンバ変数
	private ColonyWindowBldgManagement		m_Window;			// ウィンドウ.
	#endregion

	#region イベント関数
	/// <summary>
	/// Start.
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// Update.
	/// </summary>
	void Update()
	{
	}
	#endregion

	#region privateメソッド
	/// <summary>
	/// SingletonBaseプロパティにアタッチ.
	/// 初期化時.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup( "management" );

		m_Window = UIManager.Instantiate( ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "management.prefab", "ui_fore", UIAnchor.Side.Center, null, null, m_PanelDepth ).GetComponent< ColonyWindowBldgManagement >();
		// Assignment replaces any finished delegate the window already had.
		m_Window.FinishedDelegate = Finished;
		
		UIManager.EndGroup();
	}

	/// <summary>
	/// SingletonBaseプロパティにアタッチ.
	/// 削除時.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Clearing the group disposes of the window, so only the reference is left to drop.
		UIManager.ClearGroup( "management" );

		m_Window = null;
	}
	
	/// <summary>
	/// メニュー終了.
	/// </summary>
	private void Finished()
	{
		SceneManager.RemoveScene( "colony_bldg_management" );
	}
	#endregion
}

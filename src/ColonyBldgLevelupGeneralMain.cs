/*
 * Singleton that shows the general building level-up window from "bldg_lvup.prefab" on the
 * "ui_fore" layer and relays its callbacks. When the window finishes, FinishedDelegate runs first
 * and then the "colony_bldg_lvup" scene is removed. Pressing OK calls OnClickOkDelegate when one
 * is set.
 */
using UnityEngine;

/// <summary>
/// 一般建物レベルアップメインクラス.
/// </summary>
public class ColonyBldgLevelupGeneralMain : SingletonBase< ColonyBldgLevelupGeneralMain >
{
	/// <summary>
	/// Serialized depth handed to UIManager.Instantiate for the window's panel.
	/// </summary>
	[SerializeField]
	private int							m_PanelDepth;				// パネルの深度.

	#region メンバ変数
	private ColonyWindowBldgLevelup		m_Window;			// ウィンドウ.
	private System.Action				m_FinishedDelegate;	// 終了したときのコールバック.
	private System.Action				m_OnClickOkDelegate;	// OKボタンを押したときのコールバック.
	#endregion

	#region プロパティ
	/// <summary>
	/// 終了したときのコールバック.
	/// </summary>
	public System.Action FinishedDelegate
	{
		get { return m_FinishedDelegate; }
		set { m_FinishedDelegate = value; }
	}

	/// <summary>
	/// 決定ボタンを押したときのコールバック.
	/// </summary>
	public System.Action OnClickOkDelegate
	{
		get { return m_OnClickOkDelegate; }
		set { m_OnClickOkDelegate = value; }
	}
	#endregion

	#region privateメソッド
	/// <summary>
	/// SingletonBaseプロパティにアタッチ.
	/// 初期化時.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		// グループ設定.
		UIManager.BeginGroup( "bldg_lvup" );

		// パネル生成.
		m_Window = UIManager.Instantiate( ColonyDef.GetPath(ColonyDef.Path.WinLvup) + "bldg_lvup.prefab", "ui_fore", UIAnchor.Side.Center, null, null, m_PanelDepth ).GetComponent<ColonyWindowBldgLevelup>();
		// Subscribes Finished alongside any existing finish handlers, but replaces the window's OK
		// handler outright.
		m_Window.FinishedDelegate += Finished;
		m_Window.OnClickOkDelegate = OnClickOk;

		UIManager.EndGroup();
	}

	/// <summary>
	/// SingletonBaseプロパティにアタッチ.
	/// 削除時.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Removes every UI object created in the "bldg_lvup" group, which includes the window.
		UIManager.ClearGroup( "bldg_lvup" );

		m_Window = null;
		m_OnClickOkDelegate = null;
	}
	
	/// <summary>
	/// 一般レベルアップメニュー終了.
	/// </summary>
	private void Finished()
	{
		if( m_FinishedDelegate != null )
		{
			// Runs before RemoveScene, so the caller is notified while this scene still exists.
			m_FinishedDelegate();
		}

		SceneManager.RemoveScene( "colony_bldg_lvup" );
	}
	
	/// <summary>
	/// OKボタンを押したとき.
	/// </summary>
	private void OnClickOk()
	{
		if( m_OnClickOkDelegate != null )
		{
			m_OnClickOkDelegate();
		}
	}
	#endregion
}

/*
 * Shows a debug screen that asks twice for confirmation before deleting the stored UUID. All work
 * happens inside OnGUI: the Procedure set up in Start runs on every GUI event, and each step draws
 * its part through OnGUICommon and moves on by assigning m_ProcGUI.Func, going Init, Confirm1,
 * Confirm2, ExecDelete and EndDelete. The UUID label is read again on every pass, so it reflects
 * the deletion as soon as it happens.
 */
using UnityEngine;
using System;

public class DebugDeleteUUIDMain : SingletonBase<DebugDeleteUUIDMain> {

    
	// 変数宣言   ------------------------------------------------  //
	private	const int 	WINDOW_WIDTH		= 500;
	private const int	WINDOW_HEIGHT		= 400;
	// プロシージャ関数
	private	Procedure	m_ProcGUI;

	//---------------------------------------------------------------------//
	/// <summary>
	/// Start this instance.
	/// </summary>
	//---------------------------------------------------------------------//
	void Start()
	{
		// プロシージャ関数初期化
		m_ProcGUI		= new Procedure( this.Init );
    }

	//---------------------------------------------------------------------//
	/// <summary>
	/// Update this instance.
	/// </summary>
	//---------------------------------------------------------------------//
	void Update ()
	{
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// Raises the GU event.
	/// </summary>
	//---------------------------------------------------------------------//
	void OnGUI()
	{
		m_ProcGUI.Execute();
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// シングルトンが生成された時の処理
	/// </summary>
	//---------------------------------------------------------------------//
	protected override void OnSingletonAwake()
	{
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// シングルトンが削除された時の処理
	/// </summary>
	//---------------------------------------------------------------------//
	protected override void OnSingletonDestroy()
	{
	}

	// 共通
	void OnGUICommon( Action mainFunc )
	{

		// Centers a 500x400 area, e.g. at (290, 160) on a 1080x720 screen.
		GUILayout.BeginArea( new Rect( (Screen.width - WINDOW_WIDTH) / 2, (Screen.height - WINDOW_HEIGHT) / 2, WINDOW_WIDTH, WINDOW_HEIGHT) );

		GUILayout.BeginVertical();

		string uuid = BundleInfo.GetUUIDExistOnly();

		GUILayout.Label( "UUID: " + uuid);

		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal();

		// One flexible space before mainFunc and two after split the spare width 1:2, so the
		// step's content sits left of center.
		GUILayout.FlexibleSpace();

		mainFunc();

		GUILayout.FlexibleSpace();

		GUILayout.FlexibleSpace();

		GUILayout.EndHorizontal();

		GUILayout.EndVertical();

		GUILayout.EndArea();
	}

	// 初期化
	void Init()
	{
		OnGUICommon( delegate(){
			GUILayout.Label( "初期化中…" );

			// Switches on the first GUI pass, so the initializing label is only seen for that one
			// event.
			m_ProcGUI.Func		= this.Confirm1;
		});
	}
	// 確認ダイアログ1
	void Confirm1() {

		OnGUICommon( delegate() {
			if (GUILayout.Button ("UUIDを消去していいですか？", GUILayout.Width(200f), GUILayout.Height(100f)) == true) {
				m_ProcGUI.Func = this.Confirm2;
			}
		});
	}

	// 確認ダイアログ2
	void Confirm2() {
		OnGUICommon( delegate() {
			if (GUILayout.Button ("本当にUUIDを消去していいですか？", GUILayout.Width(200f), GUILayout.Height(100f)) == true) {
				m_ProcGUI.Func = this.ExecDelete;
			}
		});
	}

	// 削除実行
	void ExecDelete()
	{
		OnGUICommon( delegate() {
			GUILayout.Label( "実行中…" );

			// Runs inside the GUI delegate; switching Func right after keeps the deletion to a
			// single pass.
			BundleInfo.DeleteUUID();
			SaveContext.UUID	= string.Empty;	// スクランブル鍵再生成用に初期化.

			m_ProcGUI.Func		= this.EndDelete;
		});
	}

	void EndDelete()
	{
		OnGUICommon( delegate() {
			GUILayout.Label( "完了しました。" );
		});
	}

}

/*
 * Shows a debug screen for Game Center tests: a grid of test buttons, a centered status label and
 * a fixed "Not available." line in the bottom-right corner. Update ticks the Procedure, which
 * idles in Wait; pressing the first button selects Test1, which runs once on the next Update and
 * returns to Wait. m_message is only set to empty at awake, so the status label shows nothing
 * beyond its heading.
 */
using System;
using UnityEngine;

public class DebugGameCenterMain : SingletonBase<DebugGameCenterMain>
{
	// Test用GameCenter実装メイン

	// 変数宣言   ------------------------------------------------  //

    private const int WINDOW_WIDTH = 300;
    private const int WINDOW_HEIGHT = 200;
    private string m_message;

	// プロシージャ関数
	private	Procedure	m_proc;

    /// <summary>
    /// Public, so Unity serializes these layout values and they can be changed in the Inspector.
    /// </summary>
    public int BASE_X = 20;
    public int BASE_Y = 20;
    public int BTN_WIDTH = 120;
    public int BTN_HEIGHT = 60;
    public int BTN_SHIFT_X = 140;
    public int BTN_SHIFT_Y = 80;

    private string[] btn_label = 
    { 
        "test1", 
        "test2", 
    };

	//---------------------------------------------------------------------//
	/// <summary>
	/// Start this instance.
	/// </summary>
	//---------------------------------------------------------------------//
	void Start()
	{
		// プロシージャ関数初期化
		m_proc		    = new Procedure();
        m_proc.Func     = Wait;
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// Update this instance.
	/// </summary>
	//---------------------------------------------------------------------//
	void Update ()
	{
		m_proc.Execute();
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// Raises the GU event.
	/// </summary>
	//---------------------------------------------------------------------//
	void OnGUI()
	{
        for (int i = 0; i < btn_label.Length; i++) 
        {
            // Lays buttons out four per row: index 5 gives column 1, row 1, at (160, 100) with the
            // default values.
            int	x = i % 4;
            int y = i / 4;
            if (GUI.Button(new Rect(BASE_X + x * BTN_SHIFT_X, BASE_Y + y * BTN_SHIFT_Y, (int)BTN_WIDTH, (int)BTN_HEIGHT), btn_label[i])) {
                switch (i) 
                {
                    case 0:
                        // Sets the step that Update runs next, so the click takes effect on the
                        // following frame.
                        m_proc.Func = this.Test1;
                        break;
                }
            }
        }

		GUILayout.BeginArea( new Rect( (Screen.width - WINDOW_WIDTH) / 2, (Screen.height - WINDOW_HEIGHT) / 2, WINDOW_WIDTH, WINDOW_HEIGHT) );

		GUILayout.Label( "Status :\n" + m_message );
		
		GUILayout.EndArea();

		// Dividing by 1 leaves the area flush with the right and bottom edges, 300 wide and 100
		// high.
		GUILayout.BeginArea( new Rect( (Screen.width - WINDOW_WIDTH) / 1, (Screen.height - 100) / 1, WINDOW_WIDTH, 100 ) );

        string result = "Not available.";

        GUILayout.Label( "Game Center :" + result );
		
		GUILayout.EndArea();
    }

	//---------------------------------------------------------------------//
	/// <summary>
	/// シングルトンが生成された時の処理
	/// </summary>
	//---------------------------------------------------------------------//
	protected override void OnSingletonAwake()
	{
        m_message = string.Empty;
        // Clears the message before passing control to the base class handler.
        base.OnSingletonAwake();
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// シングルトンが削除された時の処理
	/// </summary>
	//---------------------------------------------------------------------//
	protected override void OnSingletonDestroy()
	{
        base.OnSingletonDestroy();
	}
	//----------------------------------------------------------------------------//
    //! @brief 待機
	//----------------------------------------------------------------------------//
    private void Wait() 
    {
    
    }
	//----------------------------------------------------------------------------//
    //! @brief テスト1
	//----------------------------------------------------------------------------//
    private void Test1()
    {
        // Returns to the idle step, so each button press runs Test1 once.
        m_proc.Func = Wait;
    }

	//----------------------------------------------------------------------------//
    //! @brief テスト2
	//----------------------------------------------------------------------------//
    private void Test2()
    {
    }
}

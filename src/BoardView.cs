/*
 * Pops up a window showing one board message in full, opened from a message row's view button.
 * Create does nothing while an instance exists, so only one view is open at a time. Init wires the
 * window callbacks, fills in the number, name and body, and lets the body input be used only on
 * the poster's own message. Closing disables events, and the window's closed callback destroys the
 * object. The name button closes the window and switches to the poster's profile scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoardView : SingletonBase<BoardView>
{
	///////////////////////////////////////////////////////////////

	public WindowBase	m_Window;
    public UILabel		m_TxtNum;
	public UILabel		m_TxtName;
	public UIInput		m_InpBody;
	public UIEventListener	m_BtnName;
	public UIEventListener	m_BtnClose;
	
	private string				m_Body;

    ///////////////////////////////////////////////////////////////

	void Start()
	{
	}

	void Update()
	{
	}
	
	///////////////////////////////////////////////////////////////
	
	public static void Create( SSvBoardMessage item )
	{
		if( BoardView.Instance != null )	return;
		
		BoardView bv = UIManager.Instantiate("Assets/Resources/Prefabs/Board/ui_board_view.prefab", "ui_fore").GetComponent<BoardView>();
		
		bv.Init( item );
	}

	///////////////////////////////////////////////////////////////
	
	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		m_Window = null;
	}

	///////////////////////////////////////////////////////////////

    /// <summary>
    /// 「閉じる」ボタンを押した
    /// </summary>
	private void OnClickClose( GameObject go )
	{
		SystemFunction.DisableEvents( base.gameObject );
	}

	private void OpenedWindow( WindowBase win )
	{
	}

	private void ClosedWindow( WindowBase win )
	{
        Destroy(base.gameObject);
	}
	
    ///////////////////////////////////////////////////////////////

	void Init( SSvBoardMessage item )
	{
		// 閉じるボタンが押されたときの処理を登録
        m_Window.CloseButtonDelegate += this.OnClickClose;

        // 開かれたときの処理
        m_Window.OpenedDelegate = this.OpenedWindow;

        // 閉じられたときの処理
        m_Window.ClosedDelegate = this.ClosedWindow;
		
		m_TxtNum.text = item.msg_no.ToString();
		m_TxtName.text = item.create_user_name;
		m_InpBody.text = item.body;
		// The body is capped at 400 characters.
		if( m_InpBody.text.Length > 400 ){
			m_InpBody.text = m_InpBody.text.Substring(0, 400);
		}
		// Compares as strings, because the message holds the poster id as text.
		if( item.create_user_id == PlayerContext.userID.ToString() ){
			m_InpBody.enabled = true;
		}else{
			m_InpBody.enabled = false;
		}
		
		m_Body = m_InpBody.text;
		// Any submit puts back the text saved above, so an edit is reverted when it is submitted.
		m_InpBody.onSubmit = delegate(string str) {
			m_InpBody.text = m_Body;
		};
		
		m_BtnClose.onClick = this.OnClickCloseBottom;
		
		m_BtnName.parameter = item.create_user_id;
		m_BtnName.onClick = this.OnClickName;
	}
	
	private void OnClickName( GameObject go )
	{
		m_Window.Close();
		int user_id = int.Parse( go.GetComponent<UIEventListener>().parameter.ToString() );
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>[]{ new KeyValuePair<string, object>("user_id", user_id) });
	}
	
	private void OnClickCloseBottom( GameObject go )
	{
		m_Window.Close();
	}
}

/*
 * Fills one message row of a thread view and handles its per-row actions. Setup shows or hides the
 * delete and view buttons based on the message data. The poster name opens that user's profile,
 * and the view button opens the full message in BoardView. Deleting asks for confirmation and
 * sends the request; after a success, the next Update drops the cached thread and has BoardThread
 * request it again. BoardManager's Proc gate blocks overlapping actions the same way it does on
 * the thread screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoardThreadList
	: MonoBehaviour
{
    ///////////////////////////////////////////////////////////////

    public UIEventListener	m_BtnDelete;
	public UIEventListener	m_BtnName;
	public UIEventListener	m_BtnView;
	
	public UILabel			m_Num;
	public UILabel			m_Body;
	public UILabel			m_Time;
	
	private bool				m_Refresh		= false;

    ///////////////////////////////////////////////////////////////
	
	void Awake()
	{
	}

    void Start()
	{
	}

	void Update()
	{
		if(m_Refresh){
			m_Refresh = false;
			// The cached thread is cleared before the reload request goes out.
			BoardMain.Instance.Connector.AllianceBbsThread = null;
			BoardThread.Instance.Refresh();
		}
	}

	void OnDestroy()
	{
	}
	
    ///////////////////////////////////////////////////////////////

	public void Setup( SSvBoardMessage item )
	{
		if( item.del_enable_flg == 1 )
		{
			m_BtnDelete.gameObject.SetActive( true );
			m_BtnDelete.parameter = item.msg_id;
			m_BtnDelete.onClick = this.OnClickDelete;
		}else{
			m_BtnDelete.gameObject.SetActive( false );
			// This branch also clears the parameter and handler, so the row keeps nothing from an
			// earlier Setup call.
			m_BtnDelete.parameter = null;
			m_BtnDelete.onClick = null;
		}
		
		m_Num.text = item.msg_no.ToString();
		m_Body.text = item.body;
		// Keeps the first 19 characters and turns hyphens into slashes. A timestamp shorter than
		// 19 characters makes Substring throw.
		m_Time.text = item.timestamp_create.Substring( 0, 19 ).Replace( "-", "/" );
		
		m_BtnName.GetComponentInChildren<UILabel>().text = item.create_user_name;
		m_BtnName.parameter = item.create_user_id;
		m_BtnName.onClick = this.OnClickName;
		
		UILabel label = m_Body;
		// Wraps the full body allowing one more line than the label shows, then compares the line
		// count with what the label rendered; this relies on m_Body.text being set above. Example:
		// with maxLineCount 3 the label shows 3 lines, a long body wraps to 4, and since 3 < 4 the
		// View button appears.
		string modBody = label.font.WrapText( item.body, label.lineWidth / label.cachedTransform.localScale.x, label.maxLineCount+1, label.supportEncoding, label.symbolStyle, label.SystemFontSize, label.SystemFontStyle, label.horizontalSpacing );
		string[] newl = label.processedText.Split( new char[]{'\n'} );
		string[] newb = modBody.Split( new char[]{'\n'} );
		if( newl.Length < newb.Length ){
			m_BtnView.gameObject.SetActive( true );
			m_BtnView.parameter = item;
			m_BtnView.onClick = this.OnClickView;
		}else{
			m_BtnView.gameObject.SetActive( false );
			m_BtnView.parameter = null;
			m_BtnView.onClick = null;
		}
	}
	
	private void OnClickName( GameObject go )
	{
		BoardMain.ObjStacker.Pop();
		// The parameter holds the poster id as the server sent it. int.Parse throws if that value
		// is not numeric.
		int user_id = int.Parse( go.GetComponent<UIEventListener>().parameter.ToString() );
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>[]{ new KeyValuePair<string, object>("user_id", user_id) });
	}
	
	private void OnClickView( GameObject go )
	{
		BoardView.Create( (SSvBoardMessage)go.GetComponent<UIEventListener>().parameter );
	}

	private void OnClickDelete( GameObject go )
	{
		if( BoardManager.Instance.Proc == null )
			return;
		BoardManager.Instance.Proc = null;
		
		ConfirmDialog.Open(Localization.instance.Get( "BBS_RESPONSE_DELETE" ),"ui_fore",null,null,OnClickDelCancel,OnClickDelOk,OnClickDelCancel);
	}
	
	private void OnClickDelOk()
	{
		BoardMain.Instance.Connector.RequestAllianceBbsDeleteMessage( (int)m_BtnDelete.parameter, callback_Delete );
	}

	private void OnClickDelCancel()
	{
		BoardManager.Instance.Proc = BoardManager.Process;
	}
	
	private void callback_Delete(bool success)
	{
		if( success ){
			m_Refresh = true;
		}else{
			BoardManager.Instance.Proc = BoardManager.Process;
		}
	}
}

/*
 * Fills one thread row of the board list and opens that thread when tapped. Before opening, it
 * stores the row's thread on BoardManager.SelectBoardThread, which the thread screen reads for its
 * delete flag.
 */
using UnityEngine;

public class BoardTopList
	: MonoBehaviour
{
    ///////////////////////////////////////////////////////////////

	public GameObject		m_TxtObject;
    public UILabel			m_UserName;
	public UILabel			m_Res;
	public UILabel			m_Time;
	public UILabel			m_Title;
	public UISprite 		m_SprNew;
	public UISprite[]		m_SprPanel;
	
    public UIEventListener	m_BtnThread;
	
	private bool				m_Refresh		= false;
	private SSvBoardThread		m_Item;
	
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
			BoardMain.Instance.Connector.AllianceBbs = null;
			BoardTop.Instance.Refresh();
		}
	}

	void OnDestroy()
	{
	}

    ///////////////////////////////////////////////////////////////

	public void Setup( SSvBoardThread item )
	{
		// Each Setup call makes the text visible again and sets every panel sprite to opaque
		// white.
		m_TxtObject.SetActive( true );
		foreach( UISprite ui in m_SprPanel ){
			ui.color = new Color( 1f, 1f, 1f, 1f );
		}
		m_Item = item;
        m_UserName.text = item.update_user_name;
		m_Res.text = item.response_num.ToString();
		m_Time.text = item.timestamp_update.Substring( 0, 19 ).Replace( "-", "/" );
		m_Title.text = item.subject;
		// Titles longer than 16 characters are cut to 16 plus an ellipsis, so a 20-character
		// subject shows as 17 characters.
		if( m_Title.text.Length > 16 ){
			m_Title.text = m_Title.text.Substring(0, 16)+"…";
		}
		// The new marker is shown only when open_flg is 0.
		m_SprNew.gameObject.SetActive( item.open_flg == 0 );
		
		m_BtnThread.parameter = item.thread_id;
		m_BtnThread.onClick = this.OnClickThread;
	}
	
	private void OnClickThread( GameObject go )
	{
		SeManager.PlaySE( 88 );
		BoardManager.Instance.SelectBoardThread = m_Item;
		BoardManager.Instance.OnClickThread( go );
	}
}

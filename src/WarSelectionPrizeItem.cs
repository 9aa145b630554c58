using UnityEngine;

public class WarSelectionPrizeItem : MonoBehaviour {
    [SerializeField] private UILabel m_TxtTitle;

    [SerializeField] private PrizeView[] m_Prizes;

    [SerializeField] private GameObject m_ObjWin;
    [SerializeField] private GameObject m_ObjLose;

	/// <summary>
	/// Category header: win mark for 0 and 1, lose mark for 2 and 3.
	/// </summary>
	public void Setup( string title ,int category ){
		if( m_ObjWin != null ) { m_ObjWin.SetActive( category == 0 || category == 1 ); }
		if( m_ObjLose != null ) { m_ObjLose.SetActive( category == 2 || category == 3 ); }
		Setup( title , null );
	}

    /// <summary>
    /// Fills the views by index; views past the last prize (an empty list's one view) stay as they are.
    /// </summary>
    public void Setup( string title , SSvQuestPrize[] prizes ){
		m_TxtTitle.text = title;
		if( m_Prizes == null ) return;
		int i = 0;
		foreach( PrizeView item in m_Prizes ) {
			if( prizes.Length <= i ) break;
			item.Setup( prizes[i] );
			i++;
		}
	}

}

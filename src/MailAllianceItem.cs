/*
 * A checkbox row in the alliance member list: the scroll panel fills it through Setup, and ticking
 * or unticking adds or removes its name in the MailAlliance singleton's selection.
 */
using UnityEngine;

/// <summary>
/// メール一覧情報
/// </summary>
public class MailAllianceItem : MonoBehaviour {
	public GameObject		m_Panel;
	public UICheckbox		m_CkbName;
	public UILabel			m_TxtName;
	
	void Awake() {

		// スクロールパネルで表示している間はオフにしておく
		m_Panel.SetActive( false );
	}

	public void Setup( string user_name ) {

		m_Panel.SetActive( true );
		m_TxtName.text = user_name;

		m_CkbName.onStateChange = OnStateChange;
		m_CkbName.isChecked = SingletonBase<MailAlliance>.Instance.ChkUser( user_name );
	}

	private void OnStateChange( bool chk ) {

		if ( chk ) {
			SingletonBase<MailAlliance>.Instance.AddUser( m_TxtName.text );
		} else {
			SingletonBase<MailAlliance>.Instance.DelUser( m_TxtName.text );
		}
	}

}

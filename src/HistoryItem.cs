/*
 * One row of the visit history: it shows a visitor's date, names, icon and visit state. It reports
 * clicks on its visit button as the row index parsed from the GameObject's name.
 */
using UnityEngine;
using System;

public class HistoryItem : MonoBehaviour
{

	public System.Action< int>	onVisit;

	[SerializeField]
	private UILabel		m_LabelDate;
	[SerializeField]
	private UILabel		m_LabelProfile;
	[SerializeField]
	private UILabel		m_LabelVisit;

	[SerializeField]
	private GameObject	m_VisitYetObject;
	[SerializeField]
	private GameObject	m_VisitAlreadyObject;




	[SerializeField]
	private UITexture	m_TextureIcon;
	[SerializeField]
	private UIEventListener m_EventVisit;



	public HistoryItem()
	{
	}

	void Awake()
	{
		m_EventVisit.onClick = new UIEventListener.VoidDelegate(OnClickVisit);
	}


	/// <summary>
	/// Stores the click callback, then fills the display; the one-argument overload refreshes data
	/// and keeps any earlier callback.
	/// </summary>
	public void Set( SSvTownVisitor visitor, Action<int> on_visit)
	{
		onVisit = on_visit;
		Set( visitor);
	}

	public void Set( SSvTownVisitor visitor)
	{
		m_LabelDate.text = TimeUtil.Date2String( TimeUtil.GetDateTime( visitor.visit_dt, true), TimeUtil.DATE_TYPE.DATETIME_S);
		m_LabelProfile.text = visitor.user_name + "\n" + visitor.alliance_name;

		// The icon file name zero-pads user_icon to nine digits, so 42 becomes "ic000000042.png".
		TextureLoader.Set( m_TextureIcon, TextureUtil.Path.PLAYER_ICON, string.Format( "ic{0:000000000}.png", visitor.user_icon));
		
		
		// The player's own row gets the back-home label and hides both visit markers. Other rows
		// show the already-visited marker when is_already_visit is nonzero, otherwise the not-yet
		// marker.
		if (visitor.user_id == PlayerContext.userID) {
			m_LabelVisit.text = Localization.Localize("SOCIAL_BUTTON_BACK_HOME");
			m_VisitAlreadyObject.SetActive(false);
			m_VisitYetObject.SetActive(false);
		} else {
			m_LabelVisit.text = Localization.Localize("SOCIAL_BUTTON_VISIT");

			if (visitor.is_already_visit != 0) {
				m_VisitAlreadyObject.SetActive(true);
				m_VisitYetObject.SetActive(false);
			} else {
				m_VisitAlreadyObject.SetActive(false);
				m_VisitYetObject.SetActive(true);
			}
		}
	}


	/// <summary>
	/// The row's GameObject name must be its numeric list index. A non-numeric name, or no
	/// callback, makes the click do nothing.
	/// </summary>
	void OnClickVisit( GameObject go)
	{
		int index;
		if ( onVisit != null && int.TryParse( gameObject.name, out index)) {
			onVisit( index);
		}
	}

}

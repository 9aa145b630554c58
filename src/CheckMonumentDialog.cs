/*
 * Opens a modal dialog that shows, for each of four monument labels, whether the player acquired
 * it. Open creates the dialog prefab inside a UIManager group, with a translucent backdrop
 * parented to it. It then fills the labels through Setup and opens the dialog with the OK listener
 * before ending the group. Setup runs before OpenSelf, so the labels already hold their final text
 * when the dialog appears.
 */
using UnityEngine;

/// <summary>
/// 記念碑チェック用ダイアログ
/// </summary>
public class CheckMonumentDialog : ModalDialog
{
	// Dialog内のOKボタン.
	public UIEventListener okEvent;
	
	[SerializeField]
	UILabel m_LblGetMonumentBlue;
	
	[SerializeField]
	UILabel m_LblGetMonumentGreen;
	
	[SerializeField]
	UILabel m_LblGetMonumentAqua;
	
	[SerializeField]
	UILabel m_LblGetMonumentPurple;
	
	public static CheckMonumentDialog Open(string layer, int[] getNationMonuments)
    {
        CheckMonumentDialog popup = null;

        string groupName = ModalDialog.GetGroupName();
        UIManager.BeginGroup(groupName);
        popup = UIManager.Instantiate("Assets/Resources/Prefabs/WarRecords/Record/nation_building.prefab", layer, UIAnchor.Side.Center).GetComponent<CheckMonumentDialog>();
        UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", layer, UIAnchor.Side.Center,popup.transform);
		popup.Setup(getNationMonuments);
       	popup.OpenSelf(groupName, popup.okEvent);
      	UIManager.EndGroup();
        return popup;
    }
	
	void Setup(int[] getNationMonuments)
	{
		// Every label is first reset to not acquired, so only IDs present in the array switch a
		// label to acquired. A null or empty array leaves all four as not acquired. An ID matching
		// none of the four cases changes nothing, and a repeated ID just sets the same label
		// again.
		m_LblGetMonumentBlue.text = Localization.Localize("WAR_RECORDS_MONUMENT_NOT_ACQUIRED");
		m_LblGetMonumentGreen.text = Localization.Localize("WAR_RECORDS_MONUMENT_NOT_ACQUIRED");
		m_LblGetMonumentAqua.text = Localization.Localize("WAR_RECORDS_MONUMENT_NOT_ACQUIRED");
		m_LblGetMonumentPurple.text = Localization.Localize("WAR_RECORDS_MONUMENT_NOT_ACQUIRED");
		
		if(getNationMonuments == null || getNationMonuments.Length == 0)
			return;
		
		foreach(var monumentID in getNationMonuments)
		{
			switch(monumentID)
			{
			case MonumentID.NATION_GREAT_1010:
				m_LblGetMonumentBlue.text = Localization.Localize("WAR_RECORDS_MONUMENT_ACQUIRED");
				break;
			case MonumentID.NATION_GREAT_1020:
				m_LblGetMonumentGreen.text = Localization.Localize("WAR_RECORDS_MONUMENT_ACQUIRED");
				break;
			case MonumentID.NATION_GREAT_1030:
				m_LblGetMonumentAqua.text = Localization.Localize("WAR_RECORDS_MONUMENT_ACQUIRED");			
				break;
			case MonumentID.NATION_GREAT_1040:
				m_LblGetMonumentPurple.text = Localization.Localize("WAR_RECORDS_MONUMENT_ACQUIRED");
				break;
			}			
		}
	}
}

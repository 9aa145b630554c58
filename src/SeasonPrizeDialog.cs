/*
 * Opens a modal dialog that shows a single prize message. Open builds the result dialog prefab
 * with a translucent backdrop under it inside a UIManager group, writes the message into the label
 * and opens it with the OK listener.
 */
using UnityEngine;

public class SeasonPrizeDialog : ModalDialog
{
	// Dialog内のOKボタン.
	public UIEventListener okEvent;
	
	[SerializeField]
	UILabel m_LblGetPrizeMessage;

	public static SeasonPrizeDialog Open(string layer, string strMessage)
	{
		SeasonPrizeDialog popup = null;
		
        string groupName = ModalDialog.GetGroupName();
        UIManager.BeginGroup(groupName);
        popup = UIManager.Instantiate("Assets/Resources/Prefabs/Exchange/exchange_result_dialog.prefab", layer, UIAnchor.Side.Center).GetComponent<SeasonPrizeDialog>();
        UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", layer, UIAnchor.Side.Center,popup.transform);
		popup.Setup(strMessage);
       	popup.OpenSelf(groupName, popup.okEvent);
      	UIManager.EndGroup();
        return popup;
    }
	
	void Setup(string strMessage)
	{
		this.m_LblGetPrizeMessage.text = strMessage;
	}

}

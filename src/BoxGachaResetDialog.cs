/*
 * Asks the player to confirm a box gacha reset, with two message labels and OK and cancel
 * listeners. Open builds it from a prefab inside a UI group, fills both messages and opens it with
 * cancelEvent, without checking whether another modal dialog is open.
 */
using UnityEngine;

public class BoxGachaResetDialog : ModalDialog 
{
	public UIEventListener okEvent;
	public UIEventListener cancelEvent;
	[SerializeField] private UILabel dispMessage1;
	[SerializeField] private UILabel dispMessage2;


	/// <summary>
	/// The property returns null when the label is unassigned, and a value set then is ignored.
	/// </summary>
	public string Message1
	{
		get { return dispMessage1 != null ? dispMessage1.text : null; }
		set { if(dispMessage1 != null) dispMessage1.text = value; }
	}
	
	public string Message2
	{
		get { return dispMessage2 != null ? dispMessage2.text : null; }
		set { if(dispMessage2 != null) dispMessage2.text = value; }
	}


	public static BoxGachaResetDialog Open(string layer, string message1, string message2)
	{
		BoxGachaResetDialog dlg = null;

		{
			string groupName = ModalDialog.GetGroupName();
			UIManager.BeginGroup(groupName);
			
			dlg = UIManager.Instantiate("Assets/Resources/Prefabs/Gacha/box_gacha_reset.prefab", layer).GetComponent<BoxGachaResetDialog>();
			dlg.Setup(message1, message2);
			dlg.OpenSelf(groupName, dlg.cancelEvent);

			UIManager.EndGroup();
		}
		
		return dlg;
	}
	/// <summary>
	/// Setup goes through the properties, so a missing label is skipped instead of throwing.
	/// </summary>
	private void Setup(string message1, string message2)
	{
		Message1 = message1;
		Message2 = message2;
	}
}

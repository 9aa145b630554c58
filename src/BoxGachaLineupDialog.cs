/*
 * Shows a box gacha lineup, with text for the remaining counts of the MS, pilot and supporter
 * boxes, an explanation text, and a reset control that can be turned on or off. Open builds the
 * dialog from a prefab inside a UI group and returns it. When a modal dialog is already open, Open
 * builds nothing and returns null. The text properties work through optional labels.
 */
using UnityEngine;

public class BoxGachaLineupDialog : GachaLineupDialog 
{
	public UIEventListener resetEvent;
	public UIEventListener explainEvent;

	[SerializeField] private UILabel dispMSBoxRemain;
	[SerializeField] private UILabel dispPilotBoxRemain;
	[SerializeField] private UILabel dispSupporterBoxRemain;
	[SerializeField] private GameObject explainRoot;
	[SerializeField] private UILabel dispExplain;
	/// <summary>
	/// Set only by Open, so IsEnableReset does nothing on an instance that was not built through
	/// Open.
	/// </summary>
	private NGUIWidgetSwitch resetSwitch = null;


	/// <summary>
	/// The getter returns null when no label is assigned, and the setter then drops the value
	/// rather than throwing.
	/// </summary>
	public string MSRemain
	{
		get { return dispMSBoxRemain != null ? dispMSBoxRemain.text : null; }
		set { if(dispMSBoxRemain != null) dispMSBoxRemain.text = value; }
	}
	public string PilotRemain
	{
		get { return dispPilotBoxRemain != null ? dispPilotBoxRemain.text : null; }
		set { if(dispPilotBoxRemain != null) dispPilotBoxRemain.text = value; }
	}

	public string SupporterRemain
	{
		get { return dispSupporterBoxRemain != null ? dispSupporterBoxRemain.text : null; }
		set { if(dispSupporterBoxRemain != null) dispSupporterBoxRemain.text = value; }
	}

	public string Explain
	{
		get { return dispExplain != null ? dispExplain.text : null; }
		set { if(dispExplain !=null) dispExplain.text = value; }
	}

	public bool IsEnableReset
	{
		set { if(resetSwitch != null) resetSwitch.SetActive(value); }
	}


	/// <summary>
	/// Callers must check for null: the result is null when ModalDialog.IsOpened is already true.
	/// </summary>
	public static BoxGachaLineupDialog Open(string layer, string title, bool hasUrl = false)
	{
		BoxGachaLineupDialog dlg = null;
		
		if (! ModalDialog.IsOpened)
		{
			string groupName = ModalDialog.GetGroupName();
			UIManager.BeginGroup(groupName);
			
			dlg = UIManager.Instantiate("Assets/Resources/Prefabs/Gacha/box_gacha_lineup.prefab", layer, UIAnchor.Side.Center).GetComponent<BoxGachaLineupDialog>();
			dlg.Setup(UIManager.GetCamera(layer), title);
			dlg.OpenSelf(groupName, dlg.okEvent);
			// GetComponent returns null when the resetEvent object has no NGUIWidgetSwitch, which
			// leaves IsEnableReset without effect.
			dlg.resetSwitch = dlg.resetEvent.GetComponent<NGUIWidgetSwitch>();
			// With the default hasUrl of false, the explanation area stays hidden.
			dlg.explainRoot.SetActive (hasUrl);

			UIManager.EndGroup();
		}
		
		return dlg;
	}
}

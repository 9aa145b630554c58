/*
 * Lets the player pick one of up to three skills on a card, or open that skill's details, and
 * reports the choice as a slot index. Open creates the prefab inside a UI group, runs Setup and
 * opens the dialog with cancelEvent passed to OpenSelf. Setup connects cancel to onCancel and then
 * handles slots 0 to 2. A slot either gets a label and working select and detail buttons, or has
 * both buttons hidden when GetSkillInfo returns null. The callbacks are read at click time, so
 * they may be assigned after Open returns.
 */
using System;
using UnityEngine;

public class SkillEnhanceSelectDialog : ModalDialog
{
	private const string PREFAB_PATH = "Assets/Resources/Prefabs/Synthesis/SkillEnhance/skill_enhance_select.prefab";

	#region - InspectorObject -
	[SerializeField] private UILabel label1 = null;
	[SerializeField] private UIEventListener skill1 = null;
	[SerializeField] private UIEventListener detail1 = null;
	
	[SerializeField] private UILabel label2 = null;
	[SerializeField] private UIEventListener skill2 = null;
	[SerializeField] private UIEventListener detail2 = null;

	[SerializeField] private UILabel label3 = null;
	[SerializeField] private UIEventListener skill3 = null;
	[SerializeField] private UIEventListener detail3 = null;
	#endregion

	#region - Event -
	public UIEventListener cancelEvent = null;

	/// <summary>
	/// onSelect and onDetail receive the slot index 0, 1 or 2, which is the same index passed to
	/// GetSkillInfo.
	/// </summary>
	public Action<int> onSelect = null;
	public Action<int> onDetail = null;
	public Action onCancel = null;
	#endregion

	#region - Method -
	public static SkillEnhanceSelectDialog Open(string layer
	                                            , SkillAdapter.ISkillData skillData
	                                            , int defaultSkill)
	{
		SkillEnhanceSelectDialog self = null;
		string groupName = GetGroupName();
		UIManager.BeginGroup(groupName);
		self = UIManager.Instantiate(PREFAB_PATH, layer
		                             , UIAnchor.Side.Center
		                             ).GetComponent<SkillEnhanceSelectDialog>();
		self.Setup(skillData, defaultSkill);
		self.OpenSelf(groupName, self.cancelEvent);
		
		UIManager.EndGroup();
		return self;
	}

	private void Setup(SkillAdapter.ISkillData skillData
	                , int defaultSkill) {
		// Cancel forwards to onCancel only if it is set when the click happens.
		cancelEvent.onClick = delegate(GameObject go) {
			
			if(onCancel != null) {
				onCancel();
			}
		};

		// For example, pilot data has a HasSkillCount of at most 1, so slots 1 and 2 always get
		// null and their buttons are hidden.
		SkillAdapter.ISkillInfo skillInfo = skillData.GetSkillInfo(0);
		if(skillInfo != null) {
			label1.text = skillInfo.Name;

			skill1.onClick = delegate(GameObject go) {
				if(onSelect != null) {
					onSelect(0);
				}
			};
			detail1.onClick = delegate(GameObject go) {
				if(onDetail != null) {
					onDetail(0);
				}
			};
		} else {
			// Only the buttons are hidden; the slot's label keeps the text it has in the prefab.
			skill1.gameObject.SetActive(false);
			detail1.gameObject.SetActive(false);
		}

		skillInfo = skillData.GetSkillInfo(1);
		if(skillInfo != null) {
			label2.text = skillInfo.Name;

			skill2.onClick = delegate(GameObject go) {
				if(onSelect != null) {
					onSelect(1);
				}
			};
			detail2.onClick = delegate(GameObject go) {
				if(onDetail != null) {
					onDetail(1);
				}
			};
		} else {
			skill2.gameObject.SetActive(false);
			detail2.gameObject.SetActive(false);
		}

		// The third slot follows the same pattern; any skills beyond index 2 are never shown.
		skillInfo = skillData.GetSkillInfo(2);
		if(skillInfo != null) {
			label3.text = skillInfo.Name;
			
			skill3.onClick = delegate(GameObject go) {
				if(onSelect != null) {
					onSelect(2);
				}
			};
			detail3.onClick = delegate(GameObject go) {
				if(onDetail != null) {
					onDetail(2);
				}
			};
		} else {
			skill3.gameObject.SetActive(false);
			detail3.gameObject.SetActive(false);
		}
	}
	#endregion
}

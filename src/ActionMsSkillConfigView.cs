/*
 * Drives a mobile-suit skill setup screen. Initialize copies the server response into three lists,
 * draws the equipped skills into the fixed slots of m_SkillParamArray and fills two scroll panels,
 * one from the MS skill list and one from the pilot skill list. Refresh redraws the slots and the
 * panels' equipped markers from a newer equipped list and keeps the panels' data. Choosing an
 * equipped slot or a list item shows that skill in the detail pane and highlights it in the slots
 * and both panels. DragDropBegin and DragDropEnd turn the slots' drop targets on for the length of
 * a drag.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class ActionMsSkillConfigView : MonoBehaviour
{
	/// <summary>
	/// Widgets for one equipped-skill slot; entries here match by index the entries of the trimmed
	/// equipped list.
	/// </summary>
	[Serializable]
	public class SkillParam
	{
		public UISprite SkillPlateSprite;
		public UISprite SkillIconSprite;
		public GameObject SelectedGameObject;
		public UILabel NameLabel;
		public ActionMsSkillConfigDropTargetItem DropTargetItem;
	}
	/// <summary>
	/// Widgets for the detail pane; Collider is resized to fit the pane each time a skill is shown.
	/// </summary>
	[Serializable]
	public class DetailParam
	{
		public UILabel NameLabel;
		public UILabel LevelLabel;
		public UILabel CoolTimeLabel;
		public UILabel DescLabel;
		public BoxCollider Collider;
	}
	/// <summary>
	/// Index 0 holds the MS skill list and index 1 the pilot skill list, so Initialize and Refresh
	/// need both entries.
	/// </summary>
	public NGUIScrollPanel[] m_ScrollPanelArray;
	public SkillParam[] m_SkillParamArray;
	public DetailParam m_SkillDetail;
	private int m_MsId;
	private List<SSvActMsSkillData> m_EquippedSkillList;
	private List<SSvActMsSkillData> m_MsSkillList;
	private List<SSvActMsSkillData> m_PilotSkillList;

	public int MsId { get { return m_MsId; } }
	public List<SSvActMsSkillData> EquippedSkillList { get { return m_EquippedSkillList; } }
	public List<SSvActMsSkillData> MsSkillList { get { return m_MsSkillList; } }
	public List<SSvActMsSkillData> PilotSkillList { get { return m_PilotSkillList; } }



	/// <summary>
	/// Slots start unselected and accept no drops until DragDropBegin runs.
	/// </summary>
	private void Start()
	{
		Array.ForEach(m_SkillParamArray, t =>
		{
			t.SelectedGameObject.SetActive(false);
			t.DropTargetItem.enabled = false;
		});
	}
	public void Initialize(ActplaySkillSetMenuResponse response, LongPressListener.LongPressDelegate onStartIconDrag)
	{

		m_MsId = response.ms_id;

		// The response list is copied before trimming; RemoveRange drops the first two entries and
		// throws if fewer than two are present.
		m_EquippedSkillList = new List<SSvActMsSkillData>(response.equipped_skill_list);
		m_EquippedSkillList.RemoveRange(0, 2);

		m_MsSkillList = new List<SSvActMsSkillData>(response.ms_skill_list);
		m_MsSkillList.RemoveRange(0, 2);


		// The pilot list is kept whole, unlike the other two.
		m_PilotSkillList = new List<SSvActMsSkillData>(response.pilot_skill_list);


		// Slots beyond the list's length keep what they showed before; entries beyond the slot
		// count are not drawn.
		for(int i = 0,max = Math.Min(m_SkillParamArray.Length,m_EquippedSkillList.Count); i < max;i++ ) {
			setSkill(i,m_EquippedSkillList[i]);
		}

		createListItem(m_MsSkillList,m_ScrollPanelArray[0],onStartIconDrag);
		createListItem(m_PilotSkillList,m_ScrollPanelArray[1],onStartIconDrag);
	}



	/// <summary>
	/// Only the equipped list is replaced; the panels keep their items and only update their
	/// equipped markers.
	/// </summary>
	public void Refresh(ActplaySkillSetExecResponse response)
	{
		m_EquippedSkillList = new List<SSvActMsSkillData>(response.equipped_skill_list);
		m_EquippedSkillList.RemoveRange(0, 2);

		for(int i = 0,max = Math.Min(m_SkillParamArray.Length,m_EquippedSkillList.Count); i < max;i++ ) {
			setSkill(i,m_EquippedSkillList[i]);
		}

		refreshListItem(m_ScrollPanelArray[0]);
		refreshListItem(m_ScrollPanelArray[1]);
	}


	public void SetSkillDetail(int index)
	{
		// An index outside the equipped list is ignored, so the current detail and highlights stay
		// as they are.
		if(0 <= index && index < m_EquippedSkillList.Count) {
			SSvActMsSkillData skill = m_EquippedSkillList[index];
			setSkillDetail(skill);
			selectedEquippedSkillList(index);
			selectedListItem(m_ScrollPanelArray[0],skill.id);
			selectedListItem(m_ScrollPanelArray[1],skill.id);
		}

	}



	public void DragDropBegin()
	{
		Array.ForEach(m_SkillParamArray, t =>
		{
			t.DropTargetItem.enabled = true;
		});
	}

	public void DragDropEnd()
	{
		Array.ForEach(m_SkillParamArray, t =>
		{
			t.DropTargetItem.enabled = false;
		});
	}


	



	private void setSkill(int index,SSvActMsSkillData skill)
	{
		SkillParam param = m_SkillParamArray[index];

		// A null entry clears only the name; the plate and icon sprites keep their previous
		// images.
		if(skill != null) {

			param.SkillPlateSprite.spriteName = ActionUtility.GetSkillPlateName(skill.type);
			param.SkillPlateSprite.MakePixelPerfect();

			ACT_SKILL_ICON_TYPE iconType = CActCharaBase.GetActPlayerSkillIconType( skill.id );
			param.SkillIconSprite.spriteName =  ActionUtility.GetSkillIconName( iconType );
			param.SkillIconSprite.MakePixelPerfect();

			param.NameLabel.text = Localization.Localize("ACT_MS_NAME_LV")
				.Replace("[NAME_01]",skill.name)
				.Replace("[VALUE_01]",skill.level.ToString());
		} else {
			param.NameLabel.text = string.Empty;
		}
	}



	private void setSkillDetail(SSvActMsSkillData skill)
	{
		m_SkillDetail.NameLabel.text = skill.name;
		m_SkillDetail.LevelLabel.text = skill.level.ToString();
		// Integer division truncates, so use_sp 95 shows as 3 and any value below 30 shows as 0.
		m_SkillDetail.CoolTimeLabel.text = (skill.use_sp / 30).ToString();
		m_SkillDetail.DescLabel.text = skill.desc;

		BoxCollider collider = m_SkillDetail.Collider;

		// These bounds are absolute, so dividing by the UI root's scale below turns them into the
		// root's units before they size the collider.
		Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds( collider.transform);

		Vector3 ssLocalPos = collider.transform.localPosition;
		float x = 0;
		float y = - ssLocalPos.y * 0.5f;

		UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(collider.gameObject);

		Vector3 localScale = uiRoot.transform.localScale;
		float width = bounds.size.x / localScale.x;
		float height = bounds.size.y / localScale.y;

		collider.center = new Vector3(x, y, 0);
		collider.size = new Vector3(width ,height , 0);

	}



	private void createListItem(List<SSvActMsSkillData> allSkillDataList, NGUIScrollPanel panel,LongPressListener.LongPressDelegate onStartIconDrag)
	{
		panel.ClearItem();
		// Items are filled lazily: the panel calls this with data index dst and the item object,
		// and the equipped check reads m_EquippedSkillList at call time, so items filled after a
		// Refresh see the new list.
		panel.ReplaceDelegate = (src,dst,go) => {
			SSvActMsSkillData skill = allSkillDataList[dst];
			ActionMsSkillConfigListItem item = go.GetComponent<ActionMsSkillConfigListItem>();

			bool isEquipping = m_EquippedSkillList.Find(t=>t.id == skill.id) != null;
			bool isSelected = false;

			// Items always start unselected; selectedListItem sets selection later.
			item.Initialize(skill,isEquipping,isSelected,onClickListItem,onStartIconDrag);

		};
		panel.StartLoad(allSkillDataList.Count);

	}

	private void refreshListItem(NGUIScrollPanel panel) {
		// GetComponentsInChildren without includeInactive skips inactive objects, so a hidden
		// panel is shown for the scan and hidden again afterwards.
		bool active = panel.gameObject.activeSelf;
		if(!active) {
			panel.gameObject.SetActive(true);
		}
		ActionMsSkillConfigListItem[] itemArray = panel.GetComponentsInChildren<ActionMsSkillConfigListItem>();
		foreach(ActionMsSkillConfigListItem item in itemArray) {
			SSvActMsSkillData skill = item.SkillData;
			if(skill != null) {
				bool isEquipping = m_EquippedSkillList.Find(t=>t.id == skill.id) != null;
				item.Refresh(isEquipping);
			}
		}
		if(!active) {
			panel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Marks each item whose skill id matches as selected and clears the others, using the same
	/// temporary activation as refreshListItem.
	/// </summary>
	private void selectedListItem(NGUIScrollPanel panel,int skillId)
	{
		bool active = panel.gameObject.activeSelf;
		if(!active) {
			panel.gameObject.SetActive(true);
		}
		ActionMsSkillConfigListItem[] itemArray = panel.GetComponentsInChildren<ActionMsSkillConfigListItem>();
		foreach(ActionMsSkillConfigListItem item in itemArray) {
			SSvActMsSkillData skill = item.SkillData;
			if(skill != null) {
				item.Selected(skill.id == skillId);
			}
		}
		if(!active) {
			panel.gameObject.SetActive(false);
		}
	}



	/// <summary>
	/// Passing -1 or any index outside the slots turns every slot highlight off.
	/// </summary>
	private void selectedEquippedSkillList(int index)
	{
		for(int i = 0;i < m_SkillParamArray.Length;i++) {
			m_SkillParamArray[i].SelectedGameObject.SetActive(i == index);
		}

	}

	private void onClickListItem(GameObject go)
	{
		ActionMsSkillConfigListItem item = go.GetComponent<ActionMsSkillConfigListItem>();
		if(item != null) {
			SSvActMsSkillData skill = item.SkillData;
			setSkillDetail(skill);

			// FindIndex returns -1 when the clicked skill is not equipped, which clears every slot
			// highlight.
			int index = m_EquippedSkillList.FindIndex(t=>t.id == skill.id);
			selectedEquippedSkillList(index);
			selectedListItem(m_ScrollPanelArray[0],skill.id);
			selectedListItem(m_ScrollPanelArray[1],skill.id);
		}
	}
}

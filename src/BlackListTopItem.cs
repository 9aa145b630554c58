/*
 * Fills one row of the block list with a user's name, date and selection checkbox, and keeps the
 * static BlackListMain.Selected id list in step with that checkbox. Setup stores the row's record
 * in the name button's parameter, and the click and checkbox handlers read it back from there
 * later. Every checkbox change also enables or disables the delete button on BlackListTop,
 * depending on whether any id is still selected.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BlackListTopItem : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private GameObject m_On = null;
	[SerializeField]
	private UICheckbox m_ChkSelect = null;
	[SerializeField]
	private UIEventListener m_BtnName = null;
	[SerializeField]
	private UILabel m_TxtDate = null;
	#endregion
	
    #region	Method
	public void Setup(SSvBlockuserList item)
	{
		this.m_On.SetActive(true);
		this.m_BtnName.GetComponentInChildren<UILabel>().text = item.name;
		this.m_BtnName.parameter = item;
		this.m_BtnName.onClick = this.OnClickName;
		this.m_TxtDate.text = TimeUtil.Date2String(TimeUtil.GetDateTime(item.create_dt, true), TimeUtil.DATE_TYPE.DATETIME_S);
		// Find returns the matching id itself, or zero when none matches, so a result above zero
		// means this row's id was already in the shared selection before the row was rebuilt.
		if(BlackListMain.Selected.Find(t => {
			return t == item.uniq_id;
		}) > 0)
		{
			this.m_ChkSelect.isChecked = true;
		}
		else
		{
			this.m_ChkSelect.isChecked = false;
		}
		this.m_ChkSelect.onStateChange = this.OnChangeSelect;
	}
	private void OnClickName(GameObject go)
	{
		SSvBlockuserList item = this.m_BtnName.parameter as SSvBlockuserList;
		if(item != null)
		{
			SystemFunction.DisableEvents(this.transform.parent.gameObject);
			SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>("user_id", item.user_id));
		}
	}
	
	private void OnChangeSelect(bool state)
	{
		SSvBlockuserList item = this.m_BtnName.parameter as SSvBlockuserList;
		if(item != null)
		{
			if(state)
			{
				if(BlackListMain.Selected.Find(t => {
					return t == item.uniq_id;
				}) == 0)
				{
					BlackListMain.Selected.Add(item.uniq_id);
				}
			}
			else
			{
				if(BlackListMain.Selected.Find(t => {
					return t == item.uniq_id;
				}) > 0)
				{
					BlackListMain.Selected.Remove(item.uniq_id);
				}
			}
		}
		BlackListTop.Instance.BtnDelete = BlackListMain.Selected.Count > 0 ? true : false;
	}
	#endregion
}

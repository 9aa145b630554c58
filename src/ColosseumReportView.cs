/*
 * View for the report screen, built on the paging base view. It shows the duel and exam tab labels
 * and checkboxes, sends tab clicks to ChangeTab, and sends the top button to the colosseum top
 * scene. Setup(controller) must run before any tab click, because ChangeTab reads the controller's
 * model. ChangeTab switches the tab visuals, stores the tab on the controller and requests page 0
 * for that tab, with input disabled until the response arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ColosseumReportView : ColosseumScrollPageBaseView
{
	[SerializeField]
	private UICheckbox m_CkbExam = null;
	[SerializeField]
	private UICheckbox m_CkbDuel = null;

	[SerializeField]
	private UILabel m_Lbl_EventName = null;

	[SerializeField]
	private UIEventListener m_Event_ColosseumTop = null;

	[SerializeField]
	private UIEventListener m_Event_TabDuelChange = null;

	[SerializeField]
	private UIEventListener m_Event_TabExamChange = null;

	[SerializeField]
	private UILabel m_Lbl_TabDuelOn = null;

	[SerializeField]
	private UILabel m_Lbl_TabDuelOff = null;

	[SerializeField]
	private UILabel m_Lbl_TabExamOn = null;

	[SerializeField]
	private UILabel m_Lbl_TabExamOff = null;

	private ColosseumReportController m_Controller = null;


	/// <summary>
	/// Returns null and ignores writes when no label is assigned.
	/// </summary>
	public string EventName
	{
		get{ return m_Lbl_EventName != null ? m_Lbl_EventName.text : null;}
		set{
			if(m_Lbl_EventName != null)
			{
				m_Lbl_EventName.text = value;
			}
		}
	}

	public void Setup(ColosseumReportController controller)
	{
		m_Controller = controller;

		//-----------制限をつける場合-----------
		object arg1;
		// Sets the starting tab visuals from the scene argument, using the same int values as
		// TabType. Both checkbox colliders stay enabled here, unlike in ChangeTab. With no
		// argument, the labels and checkboxes keep their prefab state.
		if(SceneManager.CurrentScene.args.TryGetValue("report_type", out arg1))
		{
			if((int)arg1 == (int)ColosseumReportController.TabType.Exam )
			{
				m_Lbl_TabExamOn.gameObject.SetActive(true);
				m_Lbl_TabExamOff.gameObject.SetActive(false);
				m_Lbl_TabDuelOn.gameObject.SetActive(false);
				m_Lbl_TabDuelOff.gameObject.SetActive(true);
				m_CkbExam.collider.enabled = true;
				m_CkbDuel.collider.enabled = true;
				m_CkbExam.isChecked = true;
				m_CkbDuel.isChecked = false;
			}
			else if((int)arg1 == (int)ColosseumReportController.TabType.Duel )
			{
				m_Lbl_TabExamOn.gameObject.SetActive(false);
				m_Lbl_TabExamOff.gameObject.SetActive(true);
				m_Lbl_TabDuelOn.gameObject.SetActive(true);
				m_Lbl_TabDuelOff.gameObject.SetActive(false);
				m_CkbExam.collider.enabled = true;
				m_CkbDuel.collider.enabled = true;
				m_CkbExam.isChecked = false;
				m_CkbDuel.isChecked = true;
			}

		}
		//-------------------------------------

		m_Event_TabDuelChange.onClick = (t) => { ChangeTab(ColosseumReportController.TabType.Duel); };
		m_Event_TabExamChange.onClick = (t) => { ChangeTab(ColosseumReportController.TabType.Exam); };

		m_Event_ColosseumTop.onClick = (t) => {	OnColoseumTop();};
	}

	public void ChangeTab(ColosseumReportController.TabType tabType)
	{
		// Tab changes are ignored while the model has a request running.
		if(m_Controller.DataModel.IsConnecting) return;


		if(tabType == ColosseumReportController.TabType.Exam)
		{
			m_Lbl_TabExamOn.gameObject.SetActive(true);
			m_Lbl_TabExamOff.gameObject.SetActive(false);
			m_Lbl_TabDuelOn.gameObject.SetActive(false);
			m_Lbl_TabDuelOff.gameObject.SetActive(true);
			// The selected tab's checkbox collider is disabled so it can't be clicked again while
			// active; the other tab stays clickable.
			m_CkbExam.collider.enabled = false;
			m_CkbDuel.collider.enabled = true;
		}
		else if(tabType == ColosseumReportController.TabType.Duel)
		{
			m_Lbl_TabExamOn.gameObject.SetActive(false);
			m_Lbl_TabExamOff.gameObject.SetActive(true);
			m_Lbl_TabDuelOn.gameObject.SetActive(true);
			m_Lbl_TabDuelOff.gameObject.SetActive(false);
			m_CkbExam.collider.enabled = true;
			m_CkbDuel.collider.enabled = false;
		}

		m_Controller.Tab = tabType;

		// Input on this view stays disabled until the callback re-enables it after either outcome.
		// A failed fetch empties the list through ResetPage(0, null, 0) rather than keeping the
		// previous tab's rows.
		SystemFunction.DisableEvents(gameObject, true);
		m_Controller.DataModel.GetPage(0, tabType, (isSuccess) =>
		{
			if(isSuccess)
			{
				m_Controller.UpdatePage();
			}
			else
			{
				ResetPage(0, null, 0);
			}

			SystemFunction.EnableEvents(gameObject, true);
		});
		// ページ番号タブSEを再生
		SeManager.PlaySE( 89 );
	}

	private void OnColoseumTop()
	{
		// Switches to the colosseum top scene with an empty argument array.
		var pairs = new KeyValuePair<string, object>[0];
		SceneManager.ChangeScene("colosseum_top", SceneManager.Type.Object, true, pairs);
	}

}

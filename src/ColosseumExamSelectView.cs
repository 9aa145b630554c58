/*
 * Drives a practice-arena selection screen where three tab checkboxes pick a list (Exam, Land or
 * Base) and six buttons page through it. Setup takes the starting tab and page from the current
 * scene's args, or else from the controller's data model. Reload then fills the scroll panel with
 * that page's rows and decides which paging buttons work. Switching tabs asks the data model for a
 * fresh list and comes back through CallBackPageChange, which reloads. Paging clicks write the new
 * page into the data model through setPage before Reload, because Reload reads the page from the
 * data model rather than from m_CurPage.
 */
using System;
using UnityEngine;

public class ColosseumExamSelectView : MonoBehaviour
{
	[SerializeField]
	private UILabel m_Lbl_ExamCount = null;
	[SerializeField]
	private UILabel m_Lbl_RecoveryTime = null;
	[SerializeField]
	private UILabel m_Lbl_Grade = null;
	[SerializeField]
	private UICheckbox m_CkbExam;
	[SerializeField]
	private UICheckbox m_CkbLand;
	[SerializeField]
	private UICheckbox m_CkbBase;
	[SerializeField]
	private UIEventListener m_Back01;
	[SerializeField]
	private UIEventListener m_Back10;
	[SerializeField]
	private UIEventListener m_BackFirst;
	[SerializeField]
	private UIEventListener m_Next01;
	[SerializeField]
	private UIEventListener m_Next10;
	[SerializeField]
	private UIEventListener m_NextEnd;
	[SerializeField]
	private UIEventListener m_Event_TabExamChangeEvent;
	[SerializeField]
	private UIEventListener m_Event_TabLandChange;
	[SerializeField]
	private UIEventListener m_Event_TabBaseChangeEvent;
	[SerializeField]
	private UILabel m_Lbl_Page;
	[SerializeField]
	private UIEventListener m_Event_Shop;
	[SerializeField]
	private UIEventListener m_Event_Report;
	[SerializeField]
	private UIEventListener m_Event_ColosseumTop;
	[SerializeField]
	private NGUIScrollPanel m_ScrollPanel;
	/// <summary>
	/// Raised by the Shop, Report and top-screen buttons wired in Awake; each is null-checked at
	/// click time, so an unassigned action makes its button do nothing.
	/// </summary>
	public Action onShop;
	public Action onReport;
	public Action onColosseumTop;
	private ColosseumExamSelectController m_Controller;
	private ColosseumExamSelectController.ExamType m_TabType;
	/// <summary>
	/// Page shown and page count for the active tab; Reload resets both to 1 when the current page
	/// has no rows.
	/// </summary>
	private int m_CurPage;
	private int m_MaxPage;
	public string ExamCount
	{
		get
		{
			// Returns null instead of throwing when the label is not assigned; the setter likewise
			// drops the value.
			return (!(m_Lbl_ExamCount != null)) ? null : m_Lbl_ExamCount.text;
		}
		set
		{
			if (m_Lbl_ExamCount != null)
			{
				m_Lbl_ExamCount.text = value;
			}
		}
	}

	public string RecoveryTime
	{
		get
		{
			return (!(m_Lbl_RecoveryTime != null)) ? null : m_Lbl_RecoveryTime.text;
		}
		set
		{
			if (m_Lbl_RecoveryTime != null)
			{
				m_Lbl_RecoveryTime.text = value;
			}
		}
	}

	public ColosseumExamSelectController Controller
	{
		get
		{
			return m_Controller;
		}
		set
		{
			m_Controller = value;
		}
	}

	public UICheckbox CkbExam
	{
		get
		{
			return m_CkbExam;
		}
		private set
		{
			m_CkbExam = value;
		}
	}

	public UICheckbox CkbLand
	{
		get
		{
			return m_CkbLand;
		}
		private set
		{
			m_CkbLand = value;
		}
	}

	public UICheckbox CkbBase
	{
		get
		{
			return m_CkbBase;
		}
		private set
		{
			m_CkbBase = value;
		}
	}

	public ColosseumExamSelectController.ExamType TabType
	{
		get
		{
			return m_TabType;
		}
		private set
		{
			m_TabType = value;
		}
	}

	public int CurPage
	{
		get
		{
			return m_CurPage;
		}
		private set
		{
			m_CurPage = value;
		}
	}

	private void Awake()
	{
		if (m_Event_Shop != null)
		{
			m_Event_Shop.onClick += delegate
			{
				if (onShop != null)
				{
					this.onShop();
				}
			};
		}
		if (m_Event_Report != null)
		{
			m_Event_Report.onClick += delegate
			{
				if (onReport != null)
				{
					this.onReport();
				}
			};
		}
		if (m_Event_ColosseumTop != null)
		{
			m_Event_ColosseumTop.onClick += delegate
			{
				if (onColosseumTop != null)
				{
					this.onColosseumTop();
				}
			};
		}
		// The scroll panel calls LoadItem for its rows, which binds each row to the controller and
		// its index.
		m_ScrollPanel.ReplaceDelegate = LoadItem;
	}

	/// <summary>
	/// Needs a controller whose DataModel is set; the grade label localizes a key built from the
	/// rank, so rank 3 gives COLOSSEUM_LABEL_PRACTICE_RANK_3.
	/// </summary>
	public void Setup(ColosseumExamSelectController controller)
	{
		m_Controller = controller;
		m_Lbl_Grade.text = Localization.Localize("COLOSSEUM_LABEL_PRACTICE_RANK_" + m_Controller.DataModel.Rank);
		bool flag = false;
		// When scene args are null, m_TabType keeps its current value and the page comes from the
		// data model; with args but no "tab_type" key the Exam tab is chosen.
		if (SceneManager.CurrentScene.args != null)
		{
			object value;
			if (SceneManager.CurrentScene.args.TryGetValue("tab_type", out value))
			{
				m_TabType = (ColosseumExamSelectController.ExamType)(int)value;
			}
			else
			{
				m_TabType = ColosseumExamSelectController.ExamType.Exam;
			}
			object value2;
			if (SceneManager.CurrentScene.args.TryGetValue("page", out value2))
			{
				m_CurPage = (int)value2;
				// flag records that the page came from the scene args, so the branches below keep
				// m_CurPage and take only the page count from the data model.
				flag = true;
			}
		}
		// Land and Base have their own cases; every other value, Exam included, falls to the
		// default branch, which checks the Exam box.
		switch (m_TabType)
		{
		case ColosseumExamSelectController.ExamType.Land:
			m_CkbExam.isChecked = false;
			m_CkbLand.isChecked = true;
			m_CkbBase.isChecked = false;
			if (flag)
			{
				m_Lbl_Page.text = m_CurPage + "/" + m_Controller.DataModel.LandPageMax;
				m_MaxPage = m_Controller.DataModel.LandPageMax;
			}
			else
			{
				m_Lbl_Page.text = m_Controller.DataModel.LandPage + "/" + m_Controller.DataModel.LandPageMax;
				m_CurPage = m_Controller.DataModel.LandPage;
				m_MaxPage = m_Controller.DataModel.LandPageMax;
			}
			break;
		case ColosseumExamSelectController.ExamType.Base:
			m_CkbExam.isChecked = false;
			m_CkbLand.isChecked = false;
			m_CkbBase.isChecked = true;
			if (flag)
			{
				m_Lbl_Page.text = m_CurPage + "/" + m_Controller.DataModel.BasePageMax;
				m_MaxPage = m_Controller.DataModel.BasePageMax;
			}
			else
			{
				m_Lbl_Page.text = m_Controller.DataModel.BasePage + "/" + m_Controller.DataModel.BasePageMax;
				m_CurPage = m_Controller.DataModel.BasePage;
				m_MaxPage = m_Controller.DataModel.BasePageMax;
			}
			break;
		default:
			m_CkbExam.isChecked = true;
			m_CkbLand.isChecked = false;
			m_CkbBase.isChecked = false;
			if (flag)
			{
				m_Lbl_Page.text = m_CurPage + "/" + m_Controller.DataModel.ExamPageMax;
				m_MaxPage = m_Controller.DataModel.ExamPageMax;
			}
			else
			{
				m_Lbl_Page.text = m_Controller.DataModel.ExamPage + "/" + m_Controller.DataModel.ExamPageMax;
				m_CurPage = m_Controller.DataModel.ExamPage;
				m_MaxPage = m_Controller.DataModel.ExamPageMax;
			}
			break;
		}
		// The colliders are turned on here because ChangeTab leaves them off until its request
		// returns.
		m_CkbExam.collider.enabled = true;
		m_CkbLand.collider.enabled = true;
		m_CkbBase.collider.enabled = true;
		// setPage must run first, because Reload computes its rows and labels from the data
		// model's page, not from m_CurPage.
		setPage();
		Reload(m_TabType);
		// Handlers are assigned with = rather than +=, so a second Setup replaces them instead of
		// stacking; each acts only when its own box becomes checked, so unchecking the old tab
		// triggers nothing.
		m_CkbExam.onStateChange = delegate
		{
			if (m_CkbExam.isChecked)
			{
				ChangeTab(ColosseumExamSelectController.ExamType.Exam);
			}
		};
		m_CkbLand.onStateChange = delegate
		{
			if (m_CkbLand.isChecked)
			{
				ChangeTab(ColosseumExamSelectController.ExamType.Land);
			}
		};
		m_CkbBase.onStateChange = delegate
		{
			if (m_CkbBase.isChecked)
			{
				ChangeTab(ColosseumExamSelectController.ExamType.Base);
			}
		};
		m_BackFirst.onClick = OnClickFirst;
		m_Back10.onClick = OnClickBack10;
		m_Back01.onClick = OnClickBack01;
		m_NextEnd.onClick = OnClickEnd;
		m_Next10.onClick = OnClickNext10;
		m_Next01.onClick = OnClickNext01;
	}

	/// <summary>
	/// Does nothing while the data model is missing or a request is in flight. Otherwise it locks
	/// the tab colliders and paging buttons, empties the list and shows 1/1 until
	/// CallBackPageChange arrives. The request code sent is 2 for Exam, 0 for Land and 1 for Base.
	/// </summary>
	public void ChangeTab(ColosseumExamSelectController.ExamType tabType)
	{
		if (m_Controller.DataModel != null && !m_Controller.DataModel.IsConnecting)
		{
			m_TabType = tabType;
			m_CkbExam.collider.enabled = false;
			m_CkbLand.collider.enabled = false;
			m_CkbBase.collider.enabled = false;
			m_BackFirst.GetComponent<UIButton>().isEnabled = false;
			m_Back10.GetComponent<UIButton>().isEnabled = false;
			m_Back01.GetComponent<UIButton>().isEnabled = false;
			m_NextEnd.GetComponent<UIButton>().isEnabled = false;
			m_Next10.GetComponent<UIButton>().isEnabled = false;
			m_Next01.GetComponent<UIButton>().isEnabled = false;
			m_ScrollPanel.ClearItem();
			m_Lbl_Page.text = "1/1";
			switch (m_TabType)
			{
			case ColosseumExamSelectController.ExamType.Exam:
				m_Controller.DataModel.RequestPracticeArenaList(2, CallBackPageChange);
				m_CkbExam.isChecked = true;
				m_CkbLand.isChecked = false;
				m_CkbBase.isChecked = false;
				break;
			case ColosseumExamSelectController.ExamType.Land:
				m_Controller.DataModel.RequestPracticeArenaList(0, CallBackPageChange);
				m_CkbExam.isChecked = false;
				m_CkbLand.isChecked = true;
				m_CkbBase.isChecked = false;
				break;
			case ColosseumExamSelectController.ExamType.Base:
				m_Controller.DataModel.RequestPracticeArenaList(1, CallBackPageChange);
				m_CkbExam.isChecked = false;
				m_CkbLand.isChecked = false;
				m_CkbBase.isChecked = true;
				break;
			}
			SeManager.PlaySE(89);
		}
	}

	public void Reload(ColosseumExamSelectController.ExamType tabType)
	{
		// Events on the whole view stay off while the list is rebuilt and come back on after the
		// page state is set.
		SystemFunction.DisableEvents(base.gameObject, true);
		m_ScrollPanel.ClearItem();
		int num = 0;
		switch (tabType)
		{
		case ColosseumExamSelectController.ExamType.Exam:
			// The rows are the items left after the earlier pages, capped at PAGE_NUM: with 23
			// items and a PAGE_NUM of 10, page 3 gives 23 - 2 * 10 = 3 rows and page 1 gives 23,
			// capped to 10. A count of zero or less leaves the panel empty and shows 1/1.
			num = m_Controller.DataModel.ExamInfo.Length - (m_Controller.DataModel.ExamPage - 1) * ColosseumExamSelectController.PAGE_NUM;
			if (num > ColosseumExamSelectController.PAGE_NUM)
			{
				num = ColosseumExamSelectController.PAGE_NUM;
			}
			if (num > 0)
			{
				m_ScrollPanel.StartLoad(num);
				m_Lbl_Page.text = m_Controller.DataModel.ExamPage + "/" + m_Controller.DataModel.ExamPageMax;
				m_CurPage = m_Controller.DataModel.ExamPage;
				m_MaxPage = m_Controller.DataModel.ExamPageMax;
			}
			else
			{
				m_Lbl_Page.text = "1/1";
				m_CurPage = 1;
				m_MaxPage = 1;
			}
			break;
		case ColosseumExamSelectController.ExamType.Land:
			num = m_Controller.DataModel.LandInfo.Length - (m_Controller.DataModel.LandPage - 1) * ColosseumExamSelectController.PAGE_NUM;
			if (num > ColosseumExamSelectController.PAGE_NUM)
			{
				num = ColosseumExamSelectController.PAGE_NUM;
			}
			if (num > 0)
			{
				m_ScrollPanel.StartLoad(num);
				m_Lbl_Page.text = m_Controller.DataModel.LandPage + "/" + m_Controller.DataModel.LandPageMax;
				m_CurPage = m_Controller.DataModel.LandPage;
				m_MaxPage = m_Controller.DataModel.LandPageMax;
			}
			else
			{
				m_Lbl_Page.text = "1/1";
				m_CurPage = 1;
				m_MaxPage = 1;
			}
			break;
		case ColosseumExamSelectController.ExamType.Base:
			num = m_Controller.DataModel.BaseInfo.Length - (m_Controller.DataModel.BasePage - 1) * ColosseumExamSelectController.PAGE_NUM;
			if (num > ColosseumExamSelectController.PAGE_NUM)
			{
				num = ColosseumExamSelectController.PAGE_NUM;
			}
			if (num > 0)
			{
				m_ScrollPanel.StartLoad(num);
				m_Lbl_Page.text = m_Controller.DataModel.BasePage + "/" + m_Controller.DataModel.BasePageMax;
				m_CurPage = m_Controller.DataModel.BasePage;
				m_MaxPage = m_Controller.DataModel.BasePageMax;
			}
			else
			{
				m_Lbl_Page.text = "1/1";
				m_CurPage = 1;
				m_MaxPage = 1;
			}
			break;
		}
		SystemFunction.EnableEvents(base.gameObject, true);
		// With one page every paging button is off. On the first page only the forward buttons
		// work, on the last page only the backward ones, and on any page in between all six work.
		if (m_MaxPage == 1)
		{
			m_BackFirst.GetComponent<UIButton>().isEnabled = false;
			m_Back10.GetComponent<UIButton>().isEnabled = false;
			m_Back01.GetComponent<UIButton>().isEnabled = false;
			m_NextEnd.GetComponent<UIButton>().isEnabled = false;
			m_Next10.GetComponent<UIButton>().isEnabled = false;
			m_Next01.GetComponent<UIButton>().isEnabled = false;
		}
		else if (m_CurPage == 1)
		{
			m_BackFirst.GetComponent<UIButton>().isEnabled = false;
			m_Back10.GetComponent<UIButton>().isEnabled = false;
			m_Back01.GetComponent<UIButton>().isEnabled = false;
			m_NextEnd.GetComponent<UIButton>().isEnabled = true;
			m_Next10.GetComponent<UIButton>().isEnabled = true;
			m_Next01.GetComponent<UIButton>().isEnabled = true;
		}
		else if (m_CurPage == m_MaxPage)
		{
			m_BackFirst.GetComponent<UIButton>().isEnabled = true;
			m_Back10.GetComponent<UIButton>().isEnabled = true;
			m_Back01.GetComponent<UIButton>().isEnabled = true;
			m_NextEnd.GetComponent<UIButton>().isEnabled = false;
			m_Next10.GetComponent<UIButton>().isEnabled = false;
			m_Next01.GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			m_BackFirst.GetComponent<UIButton>().isEnabled = true;
			m_Back10.GetComponent<UIButton>().isEnabled = true;
			m_Back01.GetComponent<UIButton>().isEnabled = true;
			m_NextEnd.GetComponent<UIButton>().isEnabled = true;
			m_Next10.GetComponent<UIButton>().isEnabled = true;
			m_Next01.GetComponent<UIButton>().isEnabled = true;
		}
	}

	/// <summary>
	/// Called by the data model when a tab's list request finishes. On failure nothing is reloaded,
	/// so the list stays empty and the paging buttons stay off, but the tabs become clickable again
	/// so the request can be retried.
	/// </summary>
	public void CallBackPageChange(bool isSuccess)
	{
		if (isSuccess)
		{
			Reload(m_TabType);
		}
		m_CkbExam.collider.enabled = true;
		m_CkbLand.collider.enabled = true;
		m_CkbBase.collider.enabled = true;
	}

	private void LoadItem(int src, int dst, GameObject go)
	{
		go.GetComponent<ColosseumExamItemView>().Setup(m_Controller, dst);
	}

	/// <summary>
	/// Each paging handler disables events, moves m_CurPage within 1..m_MaxPage, stores it with
	/// setPage and reloads, and Reload turns events back on.
	/// </summary>
	private void OnClickBack01(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject, true);
		if (m_CurPage > 1)
		{
			m_CurPage--;
		}
		setPage();
		Reload(m_TabType);
	}

	private void OnClickNext01(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject, true);
		if (m_CurPage < m_MaxPage)
		{
			m_CurPage++;
		}
		setPage();
		Reload(m_TabType);
	}

	private void OnClickBack10(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject, true);
		// Steps back ten pages, stopping at 1: from page 7 this gives -3, which is clamped to 1.
		m_CurPage -= 10;
		if (m_CurPage < 1)
		{
			m_CurPage = 1;
		}
		setPage();
		Reload(m_TabType);
	}

	private void OnClickNext10(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject, true);
		// Steps ahead ten pages, stopping at the last: on page 15 of 18 this gives 25, which is
		// clamped to 18.
		m_CurPage += 10;
		if (m_CurPage > m_MaxPage)
		{
			m_CurPage = m_MaxPage;
		}
		setPage();
		Reload(m_TabType);
	}

	private void OnClickFirst(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject, true);
		m_CurPage = 1;
		setPage();
		Reload(m_TabType);
	}

	private void OnClickEnd(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject, true);
		m_CurPage = m_MaxPage;
		setPage();
		Reload(m_TabType);
	}

	/// <summary>
	/// Copies m_CurPage into the data model's page field for the active tab; a tab type outside the
	/// three cases writes nothing.
	/// </summary>
	private void setPage()
	{
		switch (m_TabType)
		{
		case ColosseumExamSelectController.ExamType.Exam:
			m_Controller.DataModel.ExamPage = m_CurPage;
			break;
		case ColosseumExamSelectController.ExamType.Land:
			m_Controller.DataModel.LandPage = m_CurPage;
			break;
		case ColosseumExamSelectController.ExamType.Base:
			m_Controller.DataModel.BasePage = m_CurPage;
			break;
		}
	}
}

/*
 * Runs a paged, tabbed list of NPCs for a field dialog. Tab and paging clicks go to InitTabPanel,
 * which passes the tab number and page to RequestCommCallback. When that call accepts,
 * InitTabPanel clears the scroll list and locks the buttons. The result comes back by assigning
 * npcInfoList, and the next Update rebuilds the scroll panel, which pulls each row back through
 * LoadItem. Init is run through m_Proc in Update and then swaps the procedure to Wait, which keeps
 * the page label current.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldmapDialogNPCManagement : MonoBehaviour 
{
	/// <summary>
	/// The four real values 0 to 3 are also indexes into m_EventListener_BtnTab and m_CheckboxTab.
	/// NONE marks that no tab is chosen.
	/// </summary>
	public enum MODE
	{
		NONE = -1,
		MINE,
		ALLIANCE,
		ALL,
		SORTIED,
		MAX
	}

	public UIEventListener[] m_EventListener_BtnTab;
	public UIEventListener m_EventListener_BtnPageFirst;
	public UIEventListener m_EventListener_BtnPageSub10;
	public UIEventListener m_EventListener_BtnPageSub1;
	public UIEventListener m_EventListener_BtnPageAdd1;
	public UIEventListener m_EventListener_BtnPageAdd10;
	public UIEventListener m_EventListener_BtnPageLast;
	public UICheckbox[] m_CheckboxTab;
	public UILabel m_Text_PageNum;
	public UILabel m_Text_NoList;

	public NGUIScrollPanel m_ScrollPanel;

	List<FieldDef.NPCDetail> m_npcInfoList = null;
	/// <summary>
	/// Setting the list only raises a flag and the rebuild waits for the next Update, so several
	/// assignments in one frame cause one rebuild.
	/// </summary>
	public List<FieldDef.NPCDetail> npcInfoList
	{
		get{ return m_npcInfoList; }
		set
		{
			m_npcInfoList = value;
			m_npcInfoListUpdated = true;
		}
	}
	bool m_npcInfoListUpdated = false;

	MODE m_Mode;

	/// <summary>
	/// InitTabPanel never writes this field. It changes only in Init or through CurrPage, so a
	/// requested page shows here only once CurrPage is set.
	/// </summary>
	int m_Page;
	public int CurrPage
	{
		get { return m_Page; }
		set { m_Page = value; }
	}

	int m_MaxPage;
	public int MaxPage
	{
		get { return m_MaxPage; }
		set { m_MaxPage = value; }
	}

	Procedure m_Proc;

	/// <summary>
	/// Receives the tab number, the page and an action that re-enables the buttons. A true result
	/// makes InitTabPanel switch mode, clear the list and disable the buttons.
	/// </summary>
	public System.Func<int, int, System.Action, bool> RequestCommCallback;
	public System.Action<FieldDef.NPCDetail> RangeCallback;
	public System.Action<FieldDef.NPCDetail> EntriesCallback;
	public System.Action<FieldDef.Grid> CoordinateCallback;

	// Use this for initialization
	void Start() 
	{
		// Tab buttons keep the current page, so switching tabs on page 5 asks for page 5 of the
		// new tab.
		m_EventListener_BtnTab[(int)MODE.MINE].onClick += (GameObject go) => InitTabPanel(MODE.MINE, m_Page); 
		m_EventListener_BtnTab[(int)MODE.ALLIANCE].onClick += (GameObject go) => InitTabPanel(MODE.ALLIANCE, m_Page); 
		m_EventListener_BtnTab[(int)MODE.ALL].onClick += (GameObject go) => InitTabPanel(MODE.ALL, m_Page); 
		m_EventListener_BtnTab[(int)MODE.SORTIED].onClick += (GameObject go) => InitTabPanel(MODE.SORTIED, m_Page); 

        m_EventListener_BtnPageFirst.onClick += (GameObject go) => InitTabPanel(m_Mode, 1);
		// The -10 and +10 jumps are clamped to the first and last page. EnableButtons disables the
		// backward buttons on page 1 and the forward ones on the last page.
		m_EventListener_BtnPageSub10.onClick += (GameObject go) => InitTabPanel(m_Mode, Mathf.Max(1, m_Page - 10));
		m_EventListener_BtnPageSub1.onClick += (GameObject go) => InitTabPanel(m_Mode, m_Page - 1);
		m_EventListener_BtnPageAdd1.onClick += (GameObject go) => InitTabPanel(m_Mode, m_Page + 1);
		m_EventListener_BtnPageAdd10.onClick += (GameObject go) => InitTabPanel(m_Mode, Mathf.Min(m_MaxPage, m_Page + 10));
		m_EventListener_BtnPageLast.onClick += (GameObject go) => InitTabPanel(m_Mode, m_MaxPage);

		m_Proc = new Procedure(Init);
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_Proc.Execute();

		if(m_npcInfoListUpdated)
		{
			UpdateListItem();
			m_npcInfoListUpdated = false;
		}
	}

	/// <summary>
	/// Tab buttons are always re-enabled. The backward group is enabled only past page 1 and the
	/// forward group only before MaxPage, so page 1 of 1 leaves all six paging buttons disabled.
	/// Null entries are skipped.
	/// </summary>
	public void EnableButtons()
	{
		foreach(var ev in m_EventListener_BtnTab)
		{
			if(ev != null)
				SystemFunction.EnableEvents(ev.gameObject, true);
		}
		if(CurrPage > 1)
		{
			if(m_EventListener_BtnPageFirst != null)
				SystemFunction.EnableButton(m_EventListener_BtnPageFirst.gameObject);
			if(m_EventListener_BtnPageSub10 != null)
				SystemFunction.EnableButton(m_EventListener_BtnPageSub10.gameObject);
			if(m_EventListener_BtnPageSub1 != null)
				SystemFunction.EnableButton(m_EventListener_BtnPageSub1.gameObject);
		}
		else
		{
			if(m_EventListener_BtnPageFirst != null)
				SystemFunction.DisableButton(m_EventListener_BtnPageFirst.gameObject);
			if(m_EventListener_BtnPageSub10 != null)
				SystemFunction.DisableButton(m_EventListener_BtnPageSub10.gameObject);
			if(m_EventListener_BtnPageSub1 != null)
				SystemFunction.DisableButton(m_EventListener_BtnPageSub1.gameObject);
		}
		if(CurrPage < MaxPage)
		{
			if(m_EventListener_BtnPageAdd1 != null)
				SystemFunction.EnableButton(m_EventListener_BtnPageAdd1.gameObject);
			if(m_EventListener_BtnPageAdd10 != null)
				SystemFunction.EnableButton(m_EventListener_BtnPageAdd10.gameObject);
			if(m_EventListener_BtnPageLast != null)
				SystemFunction.EnableButton(m_EventListener_BtnPageLast.gameObject);
		}
		else
		{
			if(m_EventListener_BtnPageAdd1 != null)
				SystemFunction.DisableButton(m_EventListener_BtnPageAdd1.gameObject);
			if(m_EventListener_BtnPageAdd10 != null)
				SystemFunction.DisableButton(m_EventListener_BtnPageAdd10.gameObject);
			if(m_EventListener_BtnPageLast != null)
				SystemFunction.DisableButton(m_EventListener_BtnPageLast.gameObject);
		}
	}

	/// <summary>
	/// Locks every tab and paging button. EnableButtons is the counterpart that is handed to
	/// RequestCommCallback.
	/// </summary>
	public void DisableButtons()
	{
		foreach(var ev in m_EventListener_BtnTab)
		{
			if(ev != null)
				SystemFunction.DisableEvents(ev.gameObject, true);
		}
		if(m_EventListener_BtnPageFirst != null)
			SystemFunction.DisableButton(m_EventListener_BtnPageFirst.gameObject);
		if(m_EventListener_BtnPageSub10 != null)
			SystemFunction.DisableButton(m_EventListener_BtnPageSub10.gameObject);
		if(m_EventListener_BtnPageSub1 != null)
			SystemFunction.DisableButton(m_EventListener_BtnPageSub1.gameObject);
		if(m_EventListener_BtnPageAdd1 != null)
			SystemFunction.DisableButton(m_EventListener_BtnPageAdd1.gameObject);
		if(m_EventListener_BtnPageAdd10 != null)
			SystemFunction.DisableButton(m_EventListener_BtnPageAdd10.gameObject);
		if(m_EventListener_BtnPageLast != null)
			SystemFunction.DisableButton(m_EventListener_BtnPageLast.gameObject);
	}

	/// <summary>
	/// The scroll panel calls this as its ReplaceDelegate. dst indexes npcInfoList, so it must lie
	/// within the count given to StartLoad, and each row gets this dialog's three callbacks.
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go)
	{
		FieldmapDialogNPCManagementItem item = go.GetComponent< FieldmapDialogNPCManagementItem >();
		item.npcInfo = npcInfoList[dst];
		item.RangeCallback = RangeCallback;
		item.EntriesCallback = EntriesCallback;
		item.CoordinateCallback = CoordinateCallback;
	}

	private void InitTabPanel(MODE mode, int page)
	{
		// Repeating the current tab and page does nothing. A rejected request leaves the mode, the
		// list and the buttons as they were.
		if(m_Mode != mode || m_Page != page)
		{
			// Each tab maps to its own enum value, 0 to 3. NONE falls through with 0.
			int typeNum = 0;
			switch(mode)
			{
			case MODE.MINE:		typeNum = 0;	break;
			case MODE.ALLIANCE:	typeNum = 1;	break;
			case MODE.ALL:		typeNum = 2;	break;
			case MODE.SORTIED:	typeNum = 3;	break;
			}
			if(RequestCommCallback != null)
			{
				if(RequestCommCallback.Invoke(typeNum, page, () => EnableButtons()))
				{
					m_Mode = mode;
					m_ScrollPanel.ClearItem(); // 先に消すと、ボタンは効かなくなるが、更新中に古いリストが見えなくなる
					DisableButtons();
				}
			}
			else
			{
				m_Mode = mode;
				m_ScrollPanel.ClearItem(); // 先に消すと、ボタンは効かなくなるが、更新中に古いリストが見えなくなる
			}
		}
	}

	/// <summary>
	/// Always rebuilds from scratch. A null or empty list loads zero rows and shows the no-list
	/// label, with the message for the current tab or a blank one when no tab is set.
	/// </summary>
	private void UpdateListItem()
	{
		m_ScrollPanel.ClearItem();

		bool enableList = npcInfoList != null && npcInfoList.Count > 0;
		if(enableList)
			m_ScrollPanel.StartLoad(npcInfoList.Count);
		else
			m_ScrollPanel.StartLoad(0);
		
		m_Text_NoList.gameObject.SetActive(!enableList);
		switch(m_Mode)
		{
		case MODE.MINE:		m_Text_NoList.text = Localization.instance.Get("BATTLEFIELD_NO_NPC_MINE");	break;
		case MODE.ALLIANCE:	m_Text_NoList.text = Localization.instance.Get("BATTLEFIELD_NO_NPC_ALLIANCE");	break;
		case MODE.ALL:		m_Text_NoList.text = Localization.instance.Get("BATTLEFIELD_NO_NPC_ALL");	break;
		case MODE.SORTIED:	m_Text_NoList.text = Localization.instance.Get("BATTLEFIELD_NO_NPC_SORTIE");	break;
		default:			m_Text_NoList.text = string.Empty;	break;
		}
	}

	private void Init()
	{
		// The last checked checkbox wins. With none checked, the mode stays NONE.
		MODE orgMode = MODE.NONE;
		for(int i = 0; i < m_CheckboxTab.Length; i++)
		{
			if(m_CheckboxTab[i].isChecked)
				orgMode = (MODE)i;
		}

		// Resetting m_Mode to NONE makes InitTabPanel see a change, so a checked tab 2 requests
		// type 2, page 1. With no tab checked, both mode and page already match and no request is
		// made.
		m_Mode = MODE.NONE;
		m_Page = 1;
		InitTabPanel(orgMode, m_Page);

		m_ScrollPanel.ReplaceDelegate = LoadItem;

		m_Proc.Func = Wait;
	}

	private void Wait()
	{
		// D2 pads to two digits, so page 3 of 12 reads "03 / 12". Three-digit pages are not cut.
		m_Text_PageNum.text = string.Format("{0:D2} / {1:D2}", CurrPage, MaxPage);
	}
}

/*
 * Prize-list window for a quick battle, kept as a singleton so only one can be open. Create
 * instantiates it, and Init fills the title, keeps the prize array and close delegate, selects the
 * first of two tabs and starts UpdatePresentsList. Each rebuild, from Init or from a tab change
 * through SelectTab, locks both tabs while it runs. It replaces the rows with a category header
 * plus one row per rank range, then unlocks the tabs. Update shows the scroll arrows only when the
 * list overflows.
 */
using System;
using System.Collections;
using UnityEngine;

public class BattleQuickPrize : SingletonBase<BattleQuickPrize>
{
	// Serialize
	[SerializeField]
	private UILabel m_TxtTitle;
	[SerializeField]
	private Transform m_TrsPresents;
	[SerializeField]
	private WindowBase m_Window;
	[SerializeField]
	private UIDraggablePanel m_Panel;
	[SerializeField]
	private UIScrollBar m_ScrollBar;
	[SerializeField]
	private GameObject m_ObjCurUp;
	[SerializeField]
	private GameObject m_ObjCurDown;
	[SerializeField]
	private GameObject m_PrfbCategory;
	[SerializeField]
	private GameObject[] m_PrfbItem;
	[SerializeField]
	private UICheckbox[] m_ChkTab;

	// NonSerialize
	private Action m_CloseDelegate = null;
	private SSvWarSelectionBattleSchedulePrize[] m_Prizes = null;
	private int m_SelectTab = 0;
	private readonly string[]	PresentsCategory = new string[] {
		"WAR_SELECT_PERSONAL_POINT",
		"WAR_SELECT_PERSONAL_POINT",
	};

	/// <summary>
	/// Setting the tab restarts the list-rebuild coroutine.
	/// </summary>
	private int SelectTab { get { return m_SelectTab; } set { m_SelectTab = value; StartCoroutine(UpdatePresentsList()); } }

	

	protected override void OnSingletonAwake()
	{
	}

	/// <summary>
	/// m_CloseDelegate runs here only if ClosedWindow has not already run it before the object is
	/// destroyed.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		if (m_CloseDelegate != null) m_CloseDelegate();
		UIManager.ClearGroup("battle_quick_prize_window");
	}

	private void Update()
	{
		updateScrollArrow();
	}



	/// <summary>
	/// Returns false and changes nothing when a window already exists. Otherwise Init runs on
	/// Instance right after instantiation, so the prefab's singleton must already be registered by
	/// then.
	/// </summary>
	public static bool Create(string title, SSvWarSelectionBattleSchedulePrize[] prize, Action closeDelegate)
	{
		if(SingletonBase<BattleQuickPrize>.Instance == null) 
		{
			UIManager.BeginGroup("battle_quick_prize_window");
			UIManager.Instantiate("Assets/Resources/Prefabs/BattleQuick/ui_prize_quick.prefab", "ui_fore");
			UIManager.EndGroup();
			SingletonBase<BattleQuickPrize>.Instance.Init(title, prize, closeDelegate);
			return true;
		}
		return false;
	}

	private void Init(string title, SSvWarSelectionBattleSchedulePrize[] prize, Action closeDelegate)
	{
		m_TxtTitle.text = title + " " + Localization.instance.Get("WAR_SELECT_WAR_PRESENTS_TITLE");
		m_Prizes = prize;

		m_CloseDelegate = closeDelegate;
		
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		m_ChkTab[0].isChecked = true;
		// The tabs stay unclickable until the first rebuild finishes.
		SetCheckBoxActive(false);
		for(int i = 0; i < 2; i++)
		{
			m_ChkTab[i].onStateChange = OnChangeTab;
		}
		StartCoroutine(UpdatePresentsList());
	}

	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(this.gameObject);
	}
	
	private void OpenedWindow(WindowBase win)
	{
	}
	
	private void ClosedWindow(WindowBase win)
	{	
		if (m_CloseDelegate != null) m_CloseDelegate();
		m_CloseDelegate = null;
		Destroy(this.gameObject);
	}

	private IEnumerator UpdatePresentsList()
	{
		if (m_Prizes != null) {
			// 報酬情報を生成
			// クリア
			foreach(Transform child in m_TrsPresents) { Destroy(child.gameObject); }
			
			int index = 0;
			// Destroy takes effect at the end of the frame, so if old rows are still attached the
			// coroutine waits one frame before adding new ones.
			if(m_TrsPresents.childCount != 0) { yield return null; }
			int max = m_PrfbItem.Length;
			for(int i=0; i<2; i++)
			{
				// Each tab shows two categories: tab 0 shows 0 and 2, tab 1 shows 1 and 3. A
				// category missing from m_Prizes adds no rows.
				int category = i * 2 + SelectTab;
				SSvWarSelectionBattleSchedulePrize prizeByCategory = Array.Find<SSvWarSelectionBattleSchedulePrize>(m_Prizes, t => t.category == category);
				
				if (prizeByCategory != null) {
					// Zero-padded names such as 00000000 and 00000001 keep the rows in creation
					// order when the names are compared as text.
					GameObject go = UIManager.Instantiate(m_PrfbCategory, "ui_fore", UIAnchor.Side.Center, m_TrsPresents, string.Format("{0:D08}", index++));
					
					WarSelectionPrizeItem itemCategory = go.GetComponent<WarSelectionPrizeItem>();
					itemCategory.Setup(Localization.instance.Get(PresentsCategory[category%2]), category);
					
					foreach (SSvWarSelectionBattleSchedulePrizeList prizeByRank in prizeByCategory.prize_list) {
						// A single rank uses the one-value label, and a range such as ranks 4 to
						// 10 uses the from-to label.
						string strRank = prizeByRank.rank_min == prizeByRank.rank_max ? Localization.instance.Get("WAR_SELECT_RANKING_LABEL").Replace("[VALUE_01]",prizeByRank.rank_min.ToString()) :
																						Localization.instance.Get("WAR_SELECT_RANKING_FROM_TO").Replace("[VALUE_01]",prizeByRank.rank_min.ToString()).Replace("[VALUE_02]",prizeByRank.rank_max.ToString());

						// Picks the prefab by prize count, clamped to the prefab range. With 3
						// prefabs, 2 prizes use index 1, 5 prizes use index 2 and 0 prizes use
						// index 0.
						go = UIManager.Instantiate(m_PrfbItem[Mathf.Clamp(prizeByRank.prize_list.Length, 1, max) - 1], "ui_fore", UIAnchor.Side.Center, m_TrsPresents, string.Format("{0:D08}", index++));
						
						WarSelectionPrizeItem item = go.GetComponent<WarSelectionPrizeItem>();
						item.Setup(strRank, prizeByRank.prize_list);
					}
				}
			}
		}
		// Runs even when m_Prizes is null, so the tabs are unlocked again.
		m_Panel.ResetPosition();
		m_TrsPresents.GetComponent<NGUIGrid>().repositionNow = true;
		SetCheckBoxActive(true);
	}

	private void OnChangeTab(bool chk)
	{
		// Ignores the unchecked event from the tab being left, so only the newly checked tab
		// triggers a rebuild.
		if(!chk) { return; }
		
		SetCheckBoxActive(false);
		for(int i=0; i<2; i++)
		{
			if(m_ChkTab[i].isChecked)
			{
				SelectTab = i;
				break;
			}
		}
	}
	
	private void SetCheckBoxActive(bool active)
	{
		for(int i=0; i<2; i++)
		{
			m_ChkTab[i].GetComponent<Collider>().enabled = active;
		}
	}

	private void updateScrollArrow()
	{
		// Arrows show only while the scroll bar is visible and the content overflows (bar under
		// 98% of the track). The down arrow shows while not at the bottom, the up arrow while not
		// at the top.
		if(m_ScrollBar.alpha > 0 && m_ScrollBar.barSize < 0.98f)
		{
			float nowScroll = m_ScrollBar.scrollValue;
			m_ObjCurDown.SetActive(nowScroll < 1);
			m_ObjCurUp.SetActive(0 < nowScroll);
		}
		else
		{
			m_ObjCurUp.SetActive(false);
			m_ObjCurDown.SetActive(false);
		}
	}
}

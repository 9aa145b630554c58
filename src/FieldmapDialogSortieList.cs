/*
 * Shows a sortie list dialog with three tabs sharing one scroll panel: own unit movements,
 * reinforcements and enemy attacks. The owner sets Manager, the three callbacks and InitMode
 * before the first Update. Start wires the tab buttons and creates a Procedure whose Init picks
 * the starting tab, builds the list, installs LoadItem and clears the procedure. UpdateListItems
 * swaps the item prefab and item count for a mode, and the scroll panel then asks LoadItem to fill
 * each item from that mode's list. RefreshList reloads all three lists from Manager.m_CommData and
 * rebuilds the current tab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FieldmapDialogSortieList : MonoBehaviour
{
	public UIEventListener[] m_EventListener_Tab;

	public UICheckbox[] m_Checkbox_Tab;

	public UILabel m_Label_NoList;

	public GameObject m_ItemPrefab_Move;
	public GameObject m_ItemPrefab_Reinforce;
	public GameObject m_ItemPrefab_Enemy;

	public NGUIScrollPanel m_ScrollPanel;

	/// <summary>
	/// Each value doubles as an index into m_EventListener_Tab and m_Checkbox_Tab. NONE means no
	/// tab is chosen yet.
	/// </summary>
	public enum MODE
	{
		NONE = -1,

		MOVE = 0,
		REINFORCE,
		ENEMY,

		MAX,
	}

	// ==============================================

	private FieldmapManagerBase m_Manager;

	public FieldmapManagerBase Manager
	{
		set { m_Manager = value; }
		get { return m_Manager; }
	}

	private List<FieldDef.UnitMovement> m_UnitMovementsSortie;
	public List<FieldDef.UnitMovement> UnitMovementsSorite
	{
		set { m_UnitMovementsSortie = value; }
		get { return m_UnitMovementsSortie; }
	}

	private List<FieldDef.UnitMovement> m_EnemyAttackMovements;
	public List<FieldDef.UnitMovement> EnemyAttackMovements
	{
		set { m_EnemyAttackMovements = value; }
		get { return m_EnemyAttackMovements; }
	}

	private List<FieldDef.UnitReinforcement> m_UnitReinforcements;
	public List<FieldDef.UnitReinforcement> UnitReinforcements
	{
		set { m_UnitReinforcements = value; }
		get { return m_UnitReinforcements; }
	}

	private MODE m_Mode;
	public MODE Mode
	{
		set { m_Mode = value; }
		get { return m_Mode; }
	}

	/// <summary>
	/// Tab to open first; NONE means use whichever tab checkbox is already checked. Left unset it
	/// is 0, which is MOVE, not NONE.
	/// </summary>
	public MODE InitMode
	{
		set;
		get;
	}

	public System.Action<FieldDef.UnitMovement> SortieCancelCallback;
	public System.Action<FieldDef.UnitMovement> ImmediateReturnCallback;
	public System.Action<FieldDef.UnitReinforcement> ReinforceEndCallback;

	void Start()
	{
		// Each tab rebuilds the list only when it is not already the current mode, so clicking the
		// open tab keeps the list as it is.
		m_EventListener_Tab[(int) MODE.MOVE].onClick += (go) =>
		{
			if (m_Mode != MODE.MOVE)
			{
				UpdateListItems(MODE.MOVE);
			}
		};
		m_EventListener_Tab[(int) MODE.REINFORCE].onClick += (go) =>
		{
			if (m_Mode != MODE.REINFORCE)
			{
				UpdateListItems(MODE.REINFORCE);
			}
		};
		m_EventListener_Tab[(int) MODE.ENEMY].onClick += (go) =>
		{
			if (m_Mode != MODE.ENEMY)
			{
				UpdateListItems(MODE.ENEMY);
			}
		};

		m_Proc = new Procedure(Init);
	}

	void Update()
	{
		m_Proc.Execute();
	}

	public void RefreshList()
	{
		// Needs Manager to be set; the list fetched for the current Mode is then shown again from
		// scratch.
		UnitMovementsSorite = Manager.m_CommData.getOwnUnitMovementsSortie();
		UnitReinforcements = Manager.m_CommData.getOwnUnitReinforcements();
		EnemyAttackMovements = Manager.m_CommData.getEnemyAttackMovements();

		UpdateListItems(Mode);
	}

	/// <summary>
	/// dst indexes the list of the current m_Mode. March type 1 items get the immediate-return
	/// callback, while all other march types get the cancel callback.
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go)
	{
		var listItem = go.GetComponent<FieldmapDialogSortieListItemBase>();
		listItem.JumpToPointCallback = JumpToPoint;

		switch (m_Mode)
		{
		case MODE.MOVE:
		{
			var movement = UnitMovementsSorite[dst];
			listItem.UnitIndex = movement.unitIndex;
			listItem.UnitName = movement.unitName;
			listItem.GridFrom = movement.gridFrom;
			listItem.GridTo = movement.gridTo;
			listItem.ArriveTm = movement.arriveTm;

			var listItemMove = go.GetComponent<FieldmapDialogSortieListItemMove>();
			if (listItemMove != null)
			{
				listItemMove.UnitMovement = movement;
				listItemMove.SetType(movement.marchType);
				if (movement.marchType == 1) 
				{
					listItemMove.ImmediateReturnCallback = ImmediateReturnCallback;
				}
				else
				{
					listItemMove.SortieCancelCallback = SortieCancelCallback;
				}
			}
		}
			break;
		case MODE.REINFORCE:
		{
			var reinforce = UnitReinforcements[dst];
			listItem.UnitIndex = reinforce.unitIndex;
			listItem.UnitName = reinforce.unitName;
			listItem.GridFrom = reinforce.gridFrom;
			listItem.GridTo = reinforce.gridTo;
			// Reinforcements have no arrival time; 0 makes the item show its placeholder time.
			listItem.ArriveTm = 0;

			var listItemReinforce = go.GetComponent<FieldmapDialogSortieListItemReinforcement>();
			if (listItemReinforce != null)
			{
				listItemReinforce.UnitReinforcement = reinforce;
				listItemReinforce.ReinforceEndCallback = ReinforceEndCallback;
			}
		}
			break;
		case MODE.ENEMY:
		{
			var enemyattack = EnemyAttackMovements[dst];
			listItem.UnitIndex = enemyattack.unitIndex;
			listItem.UnitName = enemyattack.unitName;
			listItem.GridFrom = enemyattack.gridFrom;
			listItem.GridTo = enemyattack.gridTo;
			listItem.ArriveTm = enemyattack.arriveTm;
		}
			break;
		}
	}

	private void UpdateListItems(MODE mode)
	{
		m_Mode = mode;

		int max = 0;

		switch (m_Mode)
		{
		case MODE.MOVE:
			m_ScrollPanel.ItemPrefab = m_ItemPrefab_Move;
			max = (UnitMovementsSorite != null) ? UnitMovementsSorite.Count : 0;
			// The empty-list message appears only when the list exists but has no entries. A null
			// list shows neither items nor the message.
			m_Label_NoList.gameObject.SetActive((UnitMovementsSorite != null) && (max == 0));
			m_Label_NoList.text = Localization.instance.Get("BATTLEFIELD_NO_UNIT_MOVING");
			break;
		case MODE.REINFORCE:
			m_ScrollPanel.ItemPrefab = m_ItemPrefab_Reinforce;
			max = (UnitReinforcements != null) ? UnitReinforcements.Count : 0;
			m_Label_NoList.gameObject.SetActive((UnitReinforcements != null) && (max == 0));
			m_Label_NoList.text = Localization.instance.Get("BATTLEFIELD_NO_UNIT_REINFORCING");
			break;
		case MODE.ENEMY:
			m_ScrollPanel.ItemPrefab = m_ItemPrefab_Enemy;
			max = (EnemyAttackMovements != null) ? EnemyAttackMovements.Count : 0;
			m_Label_NoList.gameObject.SetActive((EnemyAttackMovements != null) && (max == 0));
			m_Label_NoList.text = Localization.instance.Get("BATTLEFIELD_NO_UNIT_ENEMY_ATTACK");
			break;
		}

		// Old items are cleared before loading the new count with the prefab set above.
		m_ScrollPanel.ClearItem();
		m_ScrollPanel.StartLoad(max);
	}

	private void Init()
	{
		MODE initMode = InitMode;
		if (initMode != MODE.NONE)
		{
			m_Checkbox_Tab[(int) initMode].isChecked = true;
		}
		else
		{
			// Without an InitMode, the last checked checkbox decides. If none is checked, initMode
			// stays NONE, no case matches and zero items load.
			for (int i = 0; i < m_Checkbox_Tab.Length; i++)
			{
				if (m_Checkbox_Tab[i].isChecked)
				{
					initMode = (MODE) i;
				}
			}
		}

		m_Mode = MODE.NONE;

		UpdateListItems(initMode);

		m_ScrollPanel.ReplaceDelegate = LoadItem;

		// Clearing Func makes Init run only once; later Updates do nothing.
		m_Proc.Func = null;
	}

	/// <summary>
	/// Given to every item so its from and to buttons move the map view to that grid.
	/// </summary>
	private void JumpToPoint(FieldDef.Grid grid)
	{
		Manager.JumpToGrid(grid, true);
	}

	// ==============================================

	Procedure m_Proc;
}

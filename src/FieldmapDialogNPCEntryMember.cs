/*
 * Shows the users attacking an NPC in a scroll panel, plus the NPC's public range. Start wires the
 * range button and starts the Procedure at Init, which loads one row per attackUsers entry and
 * then switches to Wait. Each frame, Wait updates the range label and button once npcInfo has been
 * reassigned. npcInfo must be set before the first Update. Rows are loaded only in Init.
 */
using UnityEngine;

public class FieldmapDialogNPCEntryMember : MonoBehaviour
{
	//-------------------------------------------------------------
	
	public UIEventListener m_EventListener_BtnRange;
	public UIButton m_ButtonRange;
	public UILocalize m_LocalizePublicRange;
	
	public NGUIScrollPanel m_ScrollPanel;
	
	//-------------------------------------------------------------
	
	private FieldDef.NPCDetail m_npcInfo = null;
	private bool m_npcInfoUpdated = false;
	public FieldDef.NPCDetail npcInfo {
		get { return m_npcInfo; }
		set {
			m_npcInfo = value;
			m_npcInfoUpdated = true;
		}
	}
	
	
	public System.Action RangeCallback;	
	
	Procedure m_Proc;
	
	//-------------------------------------------------------------
	
	private void Start()
	{
		m_EventListener_BtnRange.onClick += delegate(GameObject go)
		{
			if (RangeCallback != null)
			{
				RangeCallback.Invoke();
			}
		};
		
		m_Proc = new Procedure(Init);
	}
	private void Update()
	{
		m_Proc.Execute();
	}
	private void LoadItem(int src, int dst, GameObject go)
	{
		FieldmapDialogNPCEntryMemberItem scriptListItem = go.GetComponent<FieldmapDialogNPCEntryMemberItem>();
		scriptListItem.attackUser = npcInfo.attackUsers[dst];
	}
	
	private void Init()
	{			
		m_ScrollPanel.ReplaceDelegate = LoadItem;
		m_ScrollPanel.ClearItem();
		// A null attackUsers array loads zero rows.
		m_ScrollPanel.StartLoad((npcInfo.attackUsers != null) ? npcInfo.attackUsers.Length : 0);
		
		m_Proc.Func = Wait;
	}
	
	private void Wait()
	{
		if (m_npcInfoUpdated)
		{
			// publicType 0 (mine) and 1 (alliance) keep the range button enabled, and 2 (all)
			// disables it. Any other value keeps the previous key but still localizes it.
			switch (npcInfo.publicType)
			{
			case 0:
				m_LocalizePublicRange.key = "BATTLEFIELD_TAB_NPC_MINE";
				SystemFunction.EnableButton(m_ButtonRange.gameObject);
				break;
			case 1:
				m_LocalizePublicRange.key = "BATTLEFIELD_TAB_NPC_ALLIANCE";
				SystemFunction.EnableButton(m_ButtonRange.gameObject);
				break;
			case 2:
				m_LocalizePublicRange.key = "BATTLEFIELD_TAB_NPC_ALL";
				SystemFunction.DisableButton(m_ButtonRange.gameObject);
				break;
			}
			m_LocalizePublicRange.Localize();
			m_npcInfoUpdated = false;
		}	
	}
	
}

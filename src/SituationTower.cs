/*
 * Shows the player's nation and total siege points above a scrolling list of important towers
 * taken from SituationMain's last response. Create builds the prefab on first use and otherwise
 * re-runs Init. Init clears old rows, restarts the list and wires the help button, and LoadItem
 * fills each row through SituationTowerItem.
 */
using UnityEngine;

public class SituationTower : SingletonBase<SituationTower>
{
	[SerializeField] private UILabel m_TxtNation = null;
	[SerializeField] private UILabel m_TxtSiegePoint = null;
	[SerializeField] private UITexture m_TexNation = null;
	[SerializeField] private UIEventListener m_BtnHelp = null;
	[SerializeField] private NGUIScrollPanel m_ScrollPanel = null;

	//------------------------------
	// Initialize
	//------------------------------
	public static bool Create()
	{
		// Only the first call builds the prefab, clearing whatever the situation_child group held.
		if(SingletonBase<SituationTower>.Instance == null)
		{
			UIManager.ClearGroup("situation_child");
			UIManager.BeginGroup("situation_child");
			UIManager.Instantiate("Assets/Resources/Prefabs/Situation/ui_situation_tower.prefab", "ui");
			UIManager.EndGroup();
			
			SingletonBase<SituationTower>.Instance.Init();
			
		}
		else
		{
			SingletonBase<SituationTower>.Instance.Init();
		}
		
		return true;
	}
	
	//-----------------------------
	// Singleton
	//-----------------------------
	protected override void OnSingletonAwake()
	{
	}
	
	protected override void OnSingletonDestroy()
	{
	}
	
	//-----------------------------
	// Private Method
	//-----------------------------
	private void Init()
	{
		UIGrid grid = m_ScrollPanel.Grid;
		// Rows left from an earlier Init are destroyed before the list restarts.
		foreach(Transform child in grid.transform)
		{
			GameObject.Destroy(child.gameObject);
		}

		m_ScrollPanel.ReplaceDelegate = LoadItem;
		m_ScrollPanel.StartLoad(SingletonBase<SituationMain>.Instance.Response.tower_info.tower_imp.Length);

		TextureLoader.Set(m_TexNation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + PlayerContext.nationID + ".png");
		m_TxtNation.text = DataContext.GetNationBaseData(PlayerContext.nationID, PlayerContext.nationDetailID).name;
		m_TxtSiegePoint.text = SingletonBase<SituationMain>.Instance.Response.tower_info.total_siege_point.ToString();

		m_BtnHelp.onClick = OnClickHelp;

	}

	//-----------------------------
	// Inspector Call
	//-----------------------------
	void LoadItem(int src, int dst, GameObject go)
	{
		SSvBattleSituationTowerImportantList data = null;
		// dst indexes tower_imp; rows past its end are left untouched.
		if (dst < SingletonBase<SituationMain>.Instance.Response.tower_info.tower_imp.Length)
			data = SingletonBase<SituationMain>.Instance.Response.tower_info.tower_imp[dst];
		
		if (data != null) {
			go.GetComponent<SituationTowerItem>().Setup(data);
		}
	}

	
	void OnClickHelp(GameObject go)
	{
		// Help opens as its own prefab on the ui_fore layer.
		UIManager.Instantiate("Assets/Resources/Prefabs/Situation/ui_situation_help.prefab", "ui_fore");

	}
}

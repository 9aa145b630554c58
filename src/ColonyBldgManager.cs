/*
 * Keeps a registry of the colony's ColonyBldg components and passes calls on to them. Create
 * builds each one and files it under the tile's uniq_id, or under init_id when uniq_id is zero, so
 * later calls can find it again from a tile or schedule record. Lookups try m_BldgDic first and
 * fall back to m_ObstacleDic, while the harvest, build, product and collect calls consult
 * buildings only. The two show flags remember the current level and product icon state so
 * UpdateIcon can reapply it to every entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColonyBldgManager : SingletonBase<ColonyBldgManager>
{
	private bool m_ShowProduct;
	private bool m_ShowLevel;

	public bool IsShowProduct
	{
		get
		{
			return m_ShowProduct;
		}
	}

	public bool IsShowLevel
	{
		get
		{
			return m_ShowLevel;
		}
	}

	/// <summary>
	/// Keyed by tile uniq_id; holds every entry created with a nonzero uniq_id.
	/// </summary>
	private Dictionary<long, ColonyBldg> m_BldgDic = new Dictionary<long, ColonyBldg>();
	/// <summary>
	/// Keyed by init_id for tiles whose uniq_id is zero; these entries never answer the harvest,
	/// build or collect calls below.
	/// </summary>
	private Dictionary<int, ColonyBldg> m_ObstacleDic = new Dictionary<int, ColonyBldg>();

	private void Start()
	{
	}
	
	private void Update()
	{
	}

	/// <summary>
	/// Both show flags are reset from ColonyBase on every call, so creating one building changes
	/// what later UpdateIcon calls apply to all entries. A repeated key replaces the dictionary
	/// slot, and the earlier component can no longer be reached through this manager.
	/// </summary>
	public GameObject Create(SSvTownTileBaseData bldg, SSvTownTileInfo tile, bool tutorial)
	{
		GameObject obj = new GameObject();
		ColonyBldg c_bldg = obj.AddComponent<ColonyBldg>();
		c_bldg.gameObject.layer = LayerMask.NameToLayer("object");
		if (tutorial)
		{
			c_bldg.UpdateTile(tile, ColonyBldg.Type.TutorialBuild);
		}
		else
		{
			c_bldg.UpdateTile(tile, ColonyBldg.Type.Build);
		}

		m_ShowProduct = true;
		if (!SingletonBase<ColonyBase>.Instance.IsBalloon)
		{
			m_ShowProduct = false;
		}
		
		m_ShowLevel = true;
		if (!SingletonBase<ColonyBase>.Instance.IsLevel)
		{
			m_ShowLevel = false;
		}

		// A uniq_id of zero selects the obstacle table; e.g. a tile with uniq_id 0 and init_id 5
		// is stored as m_ObstacleDic[5].
		if (tile.uniq_id != 0L)
		{
			m_BldgDic[tile.uniq_id] = c_bldg;
		}
		else
		{
			m_ObstacleDic[tile.init_id] = c_bldg;
		}

		return c_bldg.gameObject;
	}

	public void Remove(SSvTownTileInfo tile)
	{
		Remove(tile, false);
	}

	/// <summary>
	/// Unknown tiles are ignored. Only building entries receive the sell flag; obstacles are always
	/// removed with false.
	/// </summary>
	public void Remove(SSvTownTileInfo tile, bool sell)
	{
		if (m_BldgDic.ContainsKey(tile.uniq_id))
		{
			m_BldgDic[tile.uniq_id].Remove(sell);
			
			m_BldgDic.Remove(tile.uniq_id);
		}
		else if (m_ObstacleDic.ContainsKey(tile.init_id))
		{
			m_ObstacleDic[tile.init_id].Remove(false);
			
			m_ObstacleDic.Remove(tile.init_id);
		}
	}

	/// <summary>
	/// Same lookup as Remove(tile), but keyed by the schedule's tile_uid and obstacle_idx, and it
	/// never passes sell.
	/// </summary>
	public void Remove(SSvTownTileScheduleData sche)
	{
		if (m_BldgDic.ContainsKey(sche.tile_uid))
		{
			m_BldgDic[sche.tile_uid].Remove(false);
			
			m_BldgDic.Remove(sche.tile_uid);
		}
		else if (m_ObstacleDic.ContainsKey(sche.obstacle_idx))
		{
			m_ObstacleDic[sche.obstacle_idx].Remove(false);
			
			m_ObstacleDic.Remove(sche.obstacle_idx);
		}
	}
	
	public void UpdateTile(SSvTownTileInfo tile, ColonyBldg.Type type)
	{
		if (m_BldgDic.ContainsKey(tile.uniq_id))
		{
			m_BldgDic[tile.uniq_id].UpdateTile(tile, type);
		}
		else if (m_ObstacleDic.ContainsKey(tile.init_id))
		{
			m_ObstacleDic[tile.init_id].UpdateTile(tile, type);
		}
	}

	/// <summary>
	/// Each Show/Hide pair records the new state in the matching flag, so UpdateIcon and the IsShow
	/// properties stay in step with what was applied.
	/// </summary>
	public void ShowLevel()
	{
		foreach (ColonyBldg bldg in m_BldgDic.Values)
		{
			bldg.ShowLevel();
		}

		foreach (ColonyBldg obstacle in m_ObstacleDic.Values)
		{
			obstacle.ShowLevel();
		}

		m_ShowLevel = true;
	}

	public void HideLevel()
	{
		foreach (ColonyBldg bldg in m_BldgDic.Values)
		{
			bldg.HideLevel();
		}

		foreach (ColonyBldg obstacle in m_ObstacleDic.Values)
		{
			obstacle.HideLevel();
		}

		m_ShowLevel = false;
	}

	public void ShowProduct()
	{
		foreach (ColonyBldg bldg in m_BldgDic.Values)
		{
			bldg.ShowProduct();
		}

		foreach (ColonyBldg obstacle in m_ObstacleDic.Values)
		{
			obstacle.ShowProduct();
		}

		m_ShowProduct = true;
	}

	public void HideProduct()
	{
		foreach (ColonyBldg bldg in m_BldgDic.Values)
		{
			bldg.HideProduct();
		}

		foreach (ColonyBldg obstacle in m_ObstacleDic.Values)
		{
			obstacle.HideProduct();
		}

		m_ShowProduct = false;
	}

	/// <summary>
	/// Unlike the Show/Hide pairs above, this and EndHarvest leave both flags untouched.
	/// </summary>
	public void ShowHarvestOnly()
	{
		foreach (ColonyBldg bldg in m_BldgDic.Values)
		{
			bldg.ShowHarvestOnly();
		}
		
		foreach (ColonyBldg obstacle in m_ObstacleDic.Values)
		{
			obstacle.ShowHarvestOnly();
		}
	}

	public void EndHarvest()
	{
		foreach (ColonyBldg bldg in m_BldgDic.Values)
		{
			bldg.EndHarvest();
		}
		
		foreach (ColonyBldg obstacle in m_ObstacleDic.Values)
		{
			obstacle.EndHarvest();
		}
	}

	/// <summary>
	/// Reapplies the remembered flags to every entry, for example after Create has added objects.
	/// </summary>
	public void UpdateIcon()
	{
		if (m_ShowLevel)
		{
			ShowLevel();
		}
		else
		{
			HideLevel();
		}

		if (m_ShowProduct)
		{
			ShowProduct();
		}
		else
		{
			HideProduct();
		}
	}

	/// <summary>
	/// Returns 0 for unknown tiles and for obstacles; otherwise it returns what the building's own
	/// RequestHarvest reports.
	/// </summary>
	public int RequestHarvest(SSvTownTileInfo tile)
	{
		if (!m_BldgDic.ContainsKey(tile.uniq_id))
		{
			return 0;
		}

		return m_BldgDic[tile.uniq_id].RequestHarvest();
	}

	/// <summary>
	/// True as soon as one building reports a resource collect; obstacles are not checked.
	/// </summary>
	public bool IsResourceCollect()
	{
		foreach (KeyValuePair<long, ColonyBldg> pair in m_BldgDic)
		{
			if (pair.Value.IsResourceCollect)
			{
				return true;
			}
		}

		return false;
	}

	public bool IsCollect(SSvTownTileInfo tile)
	{
		if (!m_BldgDic.ContainsKey(tile.uniq_id))
		{
			return false;
		}

		if (!m_BldgDic[tile.uniq_id].IsCollect)
		{
			return false;
		}
		
		return true;
	}
	
	public bool IsSleep(SSvTownTileInfo tile)
	{
		if (!m_BldgDic.ContainsKey(tile.uniq_id))
		{
			return false;
		}

		if (!m_BldgDic[tile.uniq_id].IsSleep)
		{
			return false;
		}
		
		return true;
	}

	public void StartBuild(SSvTownTileInfo tile, int time, System.Action dlgt)
	{
		if (!m_BldgDic.ContainsKey(tile.uniq_id))
		{
			return;
		}
		
		m_BldgDic[tile.uniq_id].StartBuild(time, dlgt);
	}

	public void StartProduct(SSvTownTileInfo tile)
	{
		if (!m_BldgDic.ContainsKey(tile.uniq_id))
		{
			return;
		}
		
		m_BldgDic[tile.uniq_id].StartProduct();
	}

	public void EnableCollect(SSvTownTileInfo tile)
	{
		if (!m_BldgDic.ContainsKey(tile.uniq_id))
		{
			return;
		}
		
		m_BldgDic[tile.uniq_id].EnableCollect();
	}

	public ColonyBldg[] GetResourceCollectTiles()
	{
		List<ColonyBldg> list = new List<ColonyBldg>();

		foreach (KeyValuePair<long, ColonyBldg> pair in m_BldgDic)
		{
			if (pair.Value.IsResourceCollect)
			{
				list.Add(pair.Value);
			}
		}

		return list.ToArray();
	}

	protected override void OnSingletonAwake()
	{
	}

	/// <summary>
	/// Both tables are set to null, so any manager call after this throws NullReferenceException.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		m_BldgDic.Clear();
		m_BldgDic = null;

		m_ObstacleDic.Clear();
		m_ObstacleDic = null;
	}
}

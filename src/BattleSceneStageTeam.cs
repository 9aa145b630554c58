/*
 * Places one team's mobile suits into slot objects and answers queries about them. Initialize
 * filters the incoming entries and sorts each entry's Posmask into horizontally long (three
 * slots), vertically long (four slots) or single (six slots). It then instantiates the matching
 * group prefab under m_RootTransform and hands it the slot object. Placed groups are kept in
 * m_MobileSuit, which the playback-rate, lookup and Clear methods all walk. GetPoint and
 * GetPosition reuse the same sorting to find a slot without needing a placed suit.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleSceneStageTeam : MonoBehaviour
{
	public Transform		m_RootTransform;
	public GameObject[]		m_SlotMobileSuitSArray;	//	個別位置
	public GameObject[]		m_SlotMobileSuitHLArray;//	LL,CC,RRの3つ分ある横長位置
	public GameObject[]		m_SlotMobileSuitVLArray;	//	FCL,FCR,BCL,BCRの4つ分ある縦長位置

	private	List<BattleSceneGroupMobileSuit>	m_MobileSuit	= new List<BattleSceneGroupMobileSuit>();
	public	List<BattleSceneGroupMobileSuit>	MobileSuitList {
		get { return m_MobileSuit; }
	}

	/// <summary>
	/// Entries are appended to any suits already placed, and only Clear empties the list. A null
	/// array places nothing.
	/// </summary>
	public void Initialize( SSvBattleDetailMobileSuit[] mobileSuitArray, int nationId, bool isSpaceMap, bool leftSide )
	{
		if (mobileSuitArray != null)
		{
			foreach (var mobileSuit in mobileSuitArray)
			{
				if (isPlaceMobileSuit(mobileSuit) == true)
				{
					placeMobileSuit( new BattleSceneGroupMobileSuit.InitDesc( mobileSuit, nationId, isSpaceMap, leftSide ) );
				}
			}
		}
	}

	public void Clear()
	{
		foreach (var mobileSuit in m_MobileSuit)
		{
			mobileSuit.Clear();
			GameObject.Destroy(mobileSuit.gameObject);
		}
		m_MobileSuit.Clear();
	}

	public void ApplyPlaybackRate(float rate)
	{
		foreach (var mobileSuit in m_MobileSuit)
		{
			mobileSuit.ApplyPlaybackRate( rate );
		}
	}
	
	public BattleSceneGroupMobileSuit GetMobileSuit(BattleSceneScript.Posmask posmask)
	{
		// Returns the first suit whose Equal matches the mask, or null when none is placed there.
		return m_MobileSuit.Find( ( t ) => { return t.Equal( posmask ); } );
	}

	public GameObject GetPoint(BattleSceneScript.Posmask posmask)
	{
		// HL is tested before VL. Anything in neither set goes to the single-slot lookup, which
		// returns null for masks it does not list.
		if (checkSizeHL(posmask) == true)
		{
			return getPositionHL(posmask);
		}
		else if (checkSizeVL(posmask) == true)
		{
			return getPositionVL(posmask);
		}
		else
		{
			return getPosition(posmask);
		}
	}

	public Vector3 GetPosition(BattleSceneScript.Posmask posmask)
	{
		GameObject	point = GetPoint(posmask);
		if (point != null)
		{
			return point.transform.position;
		}
		// Vector3.zero is returned when the mask has no slot, which callers cannot tell apart from
		// a slot at the world origin.
		return Vector3.zero;
	}


	private bool isPlaceMobileSuit(SSvBattleDetailMobileSuit mobileSuit)
	{
		if ( mobileSuit == null )
		{
			return false;
		}

		//	空のデータを取りけしておく
		if (mobileSuit.monster_id == 0)
		{
			return false;
		}
		// Besides null, a zero monster_id or a non-positive hc_before excludes the entry; only
		// entries passing all three checks are placed.
		if (mobileSuit.hc_before <= 0)
		{
			return false;
		}

		return true;
	}
	
	//	機体の配置
	private void placeMobileSuit(BattleSceneGroupMobileSuit.InitDesc desc)
	{
		// The slot can be null if the mask matches no case; the group is still instantiated and
		// receives that null parent.
		if (checkSizeHL(desc.Posmask) == true)
		{
			GameObject parent = getPositionHL(desc.Posmask);
			placeMobileSuitHL(desc, parent);
		}
		else if (checkSizeVL(desc.Posmask) == true)
		{
			GameObject parent = getPositionVL(desc.Posmask);
			placeMobileSuitVL(desc, parent);
		}
		else
		{
			GameObject parent = getPosition(desc.Posmask);
			placeMobileSuit(desc, parent);
		}
	}

	//	HL関連
	private bool checkSizeHL(BattleSceneScript.Posmask posmask)
	{
		switch (posmask)
		{
		case BattleSceneScript.Posmask.LeftLeft:
		case BattleSceneScript.Posmask.CenterCenter:
		case BattleSceneScript.Posmask.RightRight:
			return true;

		default:
			return false;
		}
	}


	//	VL関連
	private bool checkSizeVL(BattleSceneScript.Posmask posmask)
	{
		switch (posmask)
		{
		case BattleSceneScript.Posmask.FrontCenterLeft:
		case BattleSceneScript.Posmask.FrontCenterRight:
		case BattleSceneScript.Posmask.BackCenterLeft:
		case BattleSceneScript.Posmask.BackCenterRight:
			return true;

		default:
			return false;
		}
	}

	//	HL
	private GameObject getPositionHL(BattleSceneScript.Posmask posmask)
	{
		switch (posmask)
		{
		case BattleSceneScript.Posmask.LeftLeft:
			// Array order is fixed: LeftLeft, CenterCenter and RightRight must sit at indices 0 to
			// 2 of the assigned array.
			return m_SlotMobileSuitHLArray[0];

		case BattleSceneScript.Posmask.CenterCenter:
			return m_SlotMobileSuitHLArray[1];

		case BattleSceneScript.Posmask.RightRight:
			return m_SlotMobileSuitHLArray[2];

		default:
			return null;
		}
	}

	//	VL
	private GameObject getPositionVL(BattleSceneScript.Posmask posmask)
	{
		switch (posmask)
		{
		case BattleSceneScript.Posmask.FrontCenterLeft:
			// Indices 0 to 3 map to FrontCenterLeft, FrontCenterRight, BackCenterLeft and
			// BackCenterRight, so the assigned array needs four entries in that order.
			return m_SlotMobileSuitVLArray[0];

		case BattleSceneScript.Posmask.FrontCenterRight:
			return m_SlotMobileSuitVLArray[1];

		case BattleSceneScript.Posmask.BackCenterLeft:
			return m_SlotMobileSuitVLArray[2];

		case BattleSceneScript.Posmask.BackCenterRight:
			return m_SlotMobileSuitVLArray[3];

		default:
			return null;
		}
	}

	//	S
	private GameObject getPosition(BattleSceneScript.Posmask posmask)
	{
		switch (posmask)
		{
		case BattleSceneScript.Posmask.FrontLeft:
			// The front row uses indices 0 to 2 and the back row 3 to 5, each ordered left,
			// center, right.
			return m_SlotMobileSuitSArray[0];

		case BattleSceneScript.Posmask.FrontCenter:
			return m_SlotMobileSuitSArray[1];

		case BattleSceneScript.Posmask.FrontRight:
			return m_SlotMobileSuitSArray[2];

		case BattleSceneScript.Posmask.BackLeft:
			return m_SlotMobileSuitSArray[3];

		case BattleSceneScript.Posmask.BackCenter:
			return m_SlotMobileSuitSArray[4];

		case BattleSceneScript.Posmask.BackRight:
			return m_SlotMobileSuitSArray[5];

		default:
			return null;
		}
	}

	//	横幅が広い機体を配置
	private void placeMobileSuitHL(BattleSceneGroupMobileSuit.InitDesc desc, GameObject parent)
	{
		// A group is recorded only if both the prefab instance and its BattleSceneGroupMobileSuit
		// component exist; otherwise nothing is added to the list.
		var	instance = BattleScene.Utility.Instantiate( "Groups/group_mobilesuit_hl", m_RootTransform );
		if (instance != null)
		{
			var	script = instance.GetComponent<BattleSceneGroupMobileSuit>();
			if (script != null)
			{
				script.Initialize(desc, parent);

				m_MobileSuit.Add(script);
			}
		}
	}

	//	縦幅が広い機体を配置
	private void placeMobileSuitVL(BattleSceneGroupMobileSuit.InitDesc desc, GameObject parent)
	{
		var	instance = BattleScene.Utility.Instantiate( "Groups/group_mobilesuit_vl", m_RootTransform );
		if (instance != null)
		{
			var	script = instance.GetComponent<BattleSceneGroupMobileSuit>();
			if (script != null)
			{
				script.Initialize(desc, parent);

				m_MobileSuit.Add(script);
			}
		}
	}

	private	void placeMobileSuit(BattleSceneGroupMobileSuit.InitDesc desc, GameObject parent)
	{
		var	instance = BattleScene.Utility.Instantiate( "Groups/group_mobilesuit_s", m_RootTransform );
		if (instance != null)
		{
			var	script = instance.GetComponent<BattleSceneGroupMobileSuit>();
			if (script != null)
			{
				script.Initialize(desc, parent);

				m_MobileSuit.Add(script);
			}
		}
	}
}

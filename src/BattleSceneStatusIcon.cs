/*
 * Shows status icons in a row beside a unit and tracks transient animation objects. Add creates at
 * most one icon each for Barrier, Guard or Stun, and Delete and Die remove them. Each change
 * re-lays the icon row from m_Icons. Update prunes m_Anims, and IsActing reports whether any entry
 * remains.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleSceneStatusIcon : MonoBehaviour
{
	private	GameObject	m_InstanceBarrier		= null;
	private	GameObject	m_InstanceGuard			= null;
	private	GameObject	m_InstanceStun			= null;
	private	GameObject	m_InstanceConfusion		= null;
	private	GameObject	m_InstancePoison		= null;

	private List<GameObject>	m_Icons = new List<GameObject>();
	private List<GameObject>	m_Anims = new List<GameObject>();
		
	public bool IsActing
	{
		// True while m_Anims holds an entry. Update removes entries once they stop playing, so
		// this turns false after their last animation and particles finish.
		get { return m_Anims.Count > 0.0f; }
	}
	
	void Update()
	{
		for (int i = m_Anims.Count - 1; i >= 0; --i)
		{
			var	instance = m_Anims[i];
			// A destroyed GameObject compares equal to null in Unity, so entries destroyed
			// elsewhere are dropped without another Destroy.
			if (instance == null)
			{
				m_Anims.RemoveAt(i);
			}
			else if (BattleScene.Utility.IsPlaying(instance) == false && BattleScene.Utility.IsPlayingParticle(instance) == false)
			{
				m_Anims.RemoveAt(i);
				GameObject.Destroy(instance);
			}
			else
			{
			}
		}
	}

	public	void Clear()
	{
	}
	
	public void Add(BattleSceneScript.BuffType type)
	{
		switch (type)
		{
		case	BattleSceneScript.BuffType.Barrier:
			// The null check keeps one icon per type: a second Add for the same buff leaves the
			// existing icon in place.
			if (m_InstanceBarrier == null)
			{
				m_InstanceBarrier = BattleScene.Utility.Instantiate("Icons/status_icon_barrier", this.transform);
				addIconInstance(m_InstanceBarrier);
			}
			break;

		case	BattleSceneScript.BuffType.Guard:
			if (m_InstanceGuard == null)
			{
				m_InstanceGuard = BattleScene.Utility.Instantiate("Icons/status_icon_guard", this.transform);
				addIconInstance(m_InstanceGuard);
			}
			break;

		case	BattleSceneScript.BuffType.Stun:
			if (m_InstanceStun == null)
			{
				m_InstanceStun = BattleScene.Utility.Instantiate("Icons/status_icon_stun", this.transform);
				addIconInstance(m_InstanceStun);
			}
			break;

		default:
			break;
		}
	}
	public void In( BattleSceneScript.BuffType type )
	{
		switch (type)
		{
		case	BattleSceneScript.BuffType.Barrier:
			break;

		case	BattleSceneScript.BuffType.Guard:
			break;

		case	BattleSceneScript.BuffType.Stun:
			break;

		default:
			break;
		}
	}

	public void Delete(BattleSceneScript.BuffType type)
	{
		switch (type)
		{
		case	BattleSceneScript.BuffType.Barrier:
			if (m_InstanceBarrier != null)
			{
				removeIconInstance(m_InstanceBarrier);
				m_InstanceBarrier = null;
			}
			break;

		case	BattleSceneScript.BuffType.Guard:
			if (m_InstanceGuard != null)
			{
				removeIconInstance(m_InstanceGuard);
				m_InstanceGuard = null;
			}
			break;

		case BattleSceneScript.BuffType.Stun:
			if (m_InstanceStun != null)
			{
				removeIconInstance(m_InstanceStun);
				m_InstanceStun = null;
			}
			break;

		default:
			break;
		}
	}

	public void Die()
	{
		// removeIconInstance ignores null, so fields never set do no harm here. Every field is
		// cleared afterwards, so later Adds create fresh icons.
		removeIconInstance(m_InstanceBarrier);
		removeIconInstance(m_InstanceGuard);
		removeIconInstance(m_InstanceStun);
		removeIconInstance(m_InstanceConfusion);
		removeIconInstance(m_InstancePoison);

		m_InstanceBarrier = null;
		m_InstanceGuard = null;
		m_InstanceStun = null;
		m_InstanceConfusion = null;
		m_InstancePoison = null;
	}

	private void addAnimInstance(GameObject instance)
	{
		if (instance == null)
		{
			return;
		}
		
		// Animations go under the parent, beside the icon row rather than inside it, at the
		// parent's local origin.
		Transform	parent = this.transform.parent;
		if (parent == null)
		{
			parent = this.transform;
		}
		instance.transform.parent = parent;
		instance.transform.localPosition = Vector3.zero;
		m_Anims.Add(instance);
	}
	
	private void addIconInstance(GameObject instance)
	{
		if (instance == null)
		{
			return;
		}
		
		instance.transform.parent = this.transform;
		instance.transform.localPosition = Vector3.zero;
		m_Icons.Add(instance);

		placeIcons();
	}
	
	private void removeIconInstance(GameObject instance)
	{
		if (instance == null)
		{
			return;
		}

		// Destroy only takes effect at the end of the frame, so the icon is first detached and
		// taken out of m_Icons, and the relayout below already excludes it.
		instance.transform.parent = null;
		m_Icons.Remove(instance);
		GameObject.Destroy(instance);

		placeIcons();
	}

	private void placeIcons()
	{
		float	iconX	= 32.0f;

		for (int i = 0; i < m_Icons.Count; ++i)
		{
			Vector3	pos = m_Icons[i].transform.localPosition;
			// Icons sit 32 units apart in insertion order: with three icons at 0, 32 and 64,
			// removing the first moves the others to 0 and 32.
			pos.x = i * iconX;
			m_Icons[i].transform.localPosition = pos;
		}
	}
}

/*
 * Tags a pooled instance with its pool key and with the pool set that holds it. The
 * CacheObjectRoot setter moves the component out of its old set and into the new one, so moving
 * between used and free takes one assignment. OnDestroy clears it so a destroyed object leaves its
 * set.
 */
using UnityEngine;

using System.Collections.Generic;


public class CacheObject : MonoBehaviour
{
	private string m_CacheKey;
	private HashSet<CacheObject> m_CacheObjectRoot;
	
	public string CacheKey
	{
		get
		{
			return m_CacheKey;
		}
		set
		{
			m_CacheKey = value;
		}
	}

	public HashSet<CacheObject> CacheObjectRoot
	{
		get
		{
			return m_CacheObjectRoot;
		}
		set
		{
			if (m_CacheObjectRoot != value)
			{
				if (m_CacheObjectRoot != null)
				{
					m_CacheObjectRoot.Remove(this);
				}
				m_CacheObjectRoot = value;
				if (m_CacheObjectRoot != null)
				{
					m_CacheObjectRoot.Add(this);
				}
			}
		}
	}
	
	void Awake()
	{
		// Kept across scene loads, like the pool parent objects.
		DontDestroyOnLoad(gameObject);
	}
	
    void OnDestroy()
    {
		CacheObjectRoot = null;
    }
}

/*
 * Pools prefab instances by key. Each key holds a used set, a free set, a set of reused objects
 * still owed a Start call, and a parent object for free instances. CreateCacheRoot must run for a
 * key before any other call with it, because the other methods index these dictionaries directly.
 * Getting an object takes one from the free set or instantiates a new one; returning it
 * deactivates it under the pool parent. Update sends Start to reused objects on the next frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class CacheObjectGenerator : SingletonBase<CacheObjectGenerator>
{
    private Dictionary<string, HashSet<CacheObject>> m_CacheRootDictUsed = new Dictionary<string, HashSet<CacheObject>>();
    private Dictionary<string, HashSet<CacheObject>> m_CacheRootDictFree = new Dictionary<string, HashSet<CacheObject>>();
    private Dictionary<string, HashSet<CacheObject>> m_CacheRootDictFirstUpdate = new Dictionary<string, HashSet<CacheObject>>();
    private Dictionary<string, GameObject> m_CachePoolDict = new Dictionary<string, GameObject>();

	void Update()
	{
		// Reused objects get Awake at once and Start here on the following Update, mirroring a
		// fresh instance's lifecycle.
		foreach (string dictionaryKey in m_CacheRootDictFirstUpdate.Keys)
		{
			foreach (CacheObject cachedObject in m_CacheRootDictFirstUpdate[dictionaryKey])
			{
				cachedObject.gameObject.SendMessage("Start");
			}
			m_CacheRootDictFirstUpdate[dictionaryKey].Clear();
		}
	}
	
	public void CreateCacheRoot(string key)
	{
		// Each part is created only if missing, so calling again for a key keeps its existing
		// pool.
		if (!m_CacheRootDictUsed.ContainsKey(key))
		{
			m_CacheRootDictUsed[key] = new HashSet<CacheObject>();
		}
		if (!m_CacheRootDictFree.ContainsKey(key))
		{
			m_CacheRootDictFree[key] = new HashSet<CacheObject>();
		}
		if (!m_CacheRootDictFirstUpdate.ContainsKey(key))
		{
			m_CacheRootDictFirstUpdate[key] = new HashSet<CacheObject>();
		}
		if (!m_CachePoolDict.ContainsKey(key))
		{
			m_CachePoolDict[key] = new GameObject();
			m_CachePoolDict[key].transform.parent = transform;
			m_CachePoolDict[key].name = "pool(" + key + ")";
			
			DontDestroyOnLoad(m_CachePoolDict[key]);
		}
	}
	
	public GameObject GetUnusedCachedObject(GameObject prefab, string key)
	{
		GameObject cached_object = null;
			
		if (m_CacheRootDictFree[key].Count == 0)
		{
			// A new instance gets Unity's own Awake and Start, so it is not queued for Start.
			cached_object = Instantiate(prefab) as GameObject;
			CacheObject component = cached_object.AddComponent<CacheObject>();
			component.CacheKey = key;
			component.CacheObjectRoot = m_CacheRootDictUsed[key];
		}
		else
		{
			CacheObject component = null;
			// Takes whichever element the HashSet enumerates first; the loop fetches only one.
			foreach (CacheObject key_value in m_CacheRootDictFree[key])
			{
				component = key_value;
				break;
			}
			if (component != null)
			{
				component.CacheObjectRoot = m_CacheRootDictUsed[key];
				component.transform.parent = null;
				component.gameObject.SetActive(true);
				component.gameObject.SendMessage("Awake");
				
				m_CacheRootDictFirstUpdate[key].Add(component);

				cached_object = component.gameObject;
			}
		}

		return cached_object;
	}
	
	public void ReturnCachedObject(GameObject obj)
	{
		CacheObject component = obj.GetComponent<CacheObject>();
		// Objects without a CacheObject were not made by this pool and are ignored.
		if (component != null)
		{
			component.CacheObjectRoot = m_CacheRootDictFree[component.CacheKey];
			component.transform.parent = m_CachePoolDict[component.CacheKey].transform;
			component.gameObject.SetActive(false);

			// Removed from the Start queue in case it is returned before its next Update.
			m_CacheRootDictFirstUpdate[component.CacheKey].Remove(component);
		}
	}

	public void ReturnAllCachedObject(string key)
	{
		// Each pass moves one object to the free set, and the setter removes it from the used set,
		// so the count falls to zero; one object is taken per pass because a set cannot change
		// during its own foreach.
		while(m_CacheRootDictUsed[key].Count > 0)
		{
			CacheObject component = null;
			foreach (CacheObject key_value in m_CacheRootDictUsed[key])
			{
				component = key_value;
				break;
			}
			if (component != null)
			{
				component.CacheObjectRoot = m_CacheRootDictFree[component.CacheKey];
				component.transform.parent = m_CachePoolDict[component.CacheKey].transform;
				component.gameObject.SetActive(false);

				m_CacheRootDictFirstUpdate[component.CacheKey].Remove(component);
			}
		}
	}
}

/*
 * Reuses instances of a prefab component. Slots below Used hold handed-out objects, and slots from
 * Used upward hold returned, deactivated ones kept for reuse. Get takes an idle object or
 * instantiates a new one, while Back and the clear methods move objects into the idle region. Only
 * Dispose destroys objects. The optional init delegate runs once per new instance, and keepOrder
 * makes Back preserve the order of the remaining in-use objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class ObjectPool<T> where T : MonoBehaviour 
{
	private T			prefab;

	private Transform	parent;

	private Action<T>	initDel;

	private bool		keepOrder;

	private int			used;

	private List<T>     pool           = new List<T>();

	private static readonly string formatString = "D4";

	public ObjectPool(T prefab, Transform parent, Action<T> initDel = null, bool keepOrder = false)
	{
		this.prefab     = prefab;
		this.parent     = parent;
		this.initDel    = initDel;
		this.keepOrder	= keepOrder;
	}

	public Transform Parent
	{
		get { return parent; }
	}

	public int Used
	{
		get { return used; }
	}

	/// <summary>
	/// Returns null for any index at or beyond Used, including idle slots.
	/// </summary>
	public T this[int index]
	{
		get
		{
			return index < used ? pool[index] : null;
		}
	}

	/// <summary>
	/// An index from 0 to Used places the object at that slot and shifts later in-use objects up;
	/// any other value puts it at slot Used. The name ends in the slot number, so slot 3 gives
	/// "_0003".
	/// </summary>
	public T Get(Transform parent = null, int index = -1)
	{
		T ret = null;

		if (used == pool.Count)
		{
			ret = GameObject.Instantiate(prefab) as T;

			if (index < 0 || index > used) 
				index = used;

			// A copy named "Cell(Clone)" becomes "Cell_0003" for slot 3.
			ret.name = ret.name.Replace("(Clone)", "_") + index.ToString(formatString);

			Transform tran = ret.transform;

			// An explicit parent makes the object take the prefab's local transform. Otherwise the
			// pool's parent is used and only the scale is reset.
			if(parent != null) {
				tran.parent        = parent;

				Transform tranPrefab   = prefab.transform;
				tran.localPosition = tranPrefab.localPosition;
				tran.localRotation = tranPrefab.localRotation;
				tran.localScale    = tranPrefab.localScale;
			} else {
				tran.parent        = this.parent;
				tran.localScale    = Vector3.one;
			}
			
			NGUITools.SetLayer(ret.gameObject, tran.parent.gameObject.layer);
			
			if(initDel != null)
				initDel(ret);

			if (index == used)
				pool.Add(ret);
			else
				pool.Insert(index, ret);
			
			used = pool.Count;
		}
		else
		{
			ret = pool[used];

			ret.gameObject.SetActive(true);

			if (index < 0 || index > used) 
			{
				index = used;
			}
			else
			{
				// The idle object at slot Used is already held in ret, so shifting slots index
				// through Used-1 up by one overwrites only that slot before ret fills the gap.
				for (var i = used - 1; i >= index; i--)
					pool[i + 1] = pool[i];

				pool[index] = ret;
			}

			ret.name = prefab.name + "_" + index.ToString(formatString);
			
			Transform tran = ret.transform;
			// A reused object with no parent argument keeps the parent it was given when it was
			// returned.
			if(parent != null) {
				tran.parent        = parent;

				Transform tranPrefab   = prefab.transform;
				tran.localPosition = tranPrefab.localPosition;
				tran.localRotation = tranPrefab.localRotation;
				tran.localScale    = tranPrefab.localScale;
			}
			
			used++;
		}

		return ret;
	}

	public T Find(Predicate<T> match)
	{
		var index = pool.FindIndex(0, used, match);
		if (index >= 0)
			return pool[index];
		else
			return null;
	}

	public bool Back(T obj, Transform parent = null)
	{
		var index = pool.IndexOf(obj, 0, used);
		if (index < 0)
			return false;

		used--;

		// With keepOrder, the later in-use objects shift down by one. Otherwise the last in-use
		// object fills the gap, so returning slot 1 of A,B,C leaves A,C.
		if (keepOrder) {
			for (var empty = index; empty < used; empty++)
				pool[empty] = pool[empty + 1];
		} else {
			pool[index] = pool[used];
		}

		pool[used] = obj;

		obj.gameObject.SetActive(false);
		obj.transform.parent = parent != null ? parent : this.parent;
		return true;
	}

	public void BackAll(Transform parent = null)
	{
		for (var i = 0; i < used; i++)
		{
			pool[i].transform.parent = parent != null ? parent : this.parent;
			pool[i].gameObject.SetActive(false);
		}

		used = 0;
	}

	public void Clear()
	{
		for (var i = 0; i < used; i++)
			pool[i].gameObject.SetActive(false);

		used = 0;
	}

	/// <summary>
	/// Moves each in-use object whose active state equals tf into the idle region by swapping it
	/// with the last in-use one. The scan runs backward, so every swapped-in object has already
	/// been checked. With tf true, the moved objects are also deactivated.
	/// </summary>
	public void ClearActive(bool tf = false)
	{
		if (used > 0)
		{
			for (var i = used - 1; i >= 0; i--)
			{
				var t = pool[i];
				
				if (t.gameObject.activeSelf == tf)
				{
					used--;

					if (i != used)
					{
						pool[i] = pool[used];
						pool[used] = t;
					}
					
					if(tf == true)
						t.gameObject.SetActive(false);
				}
			}
		}
	}
	
	public void RenameAll()
	{
		for (var i = 0; i < used; i++)
		{
			var t = pool[i];
			t.name = prefab.name + "_" + i.ToString(formatString);
		}
	}

	/// <summary>
	/// Only resets the count; objects stay active and keep their parent.
	/// </summary>
	public void Release()
	{
		used = 0;
	}

	/// <summary>
	/// Deactivates idle objects and optionally reparents them; nothing is removed or destroyed.
	/// </summary>
	public void GarbageCollection(Transform parent = null)
	{
		for (var i = used; i < pool.Count; i++)
        {
			pool[i].gameObject.SetActive(false);
			
			if (parent != null)
			{
				pool[i].transform.parent = parent;
			}
        }
	}

	/// <summary>
	/// Destroys every pooled object, whether in use or idle, and empties the list.
	/// </summary>
	public void Dispose() 
	{ 
		if (pool != null)
		{
			foreach (var p in pool)
				if (p != null)
					GameObject.Destroy(p.gameObject);

			pool.Clear();
		}
	}
}

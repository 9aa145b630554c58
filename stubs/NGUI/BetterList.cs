// Stands in for NGUI 2.x BetterList<T>: a list whose count the game reads as the field size.
using System;
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
	readonly List<T> m_items;

	/// <summary>The number of items.</summary>
	public int size;

	public BetterList(int capacity)
	{
		m_items = new List<T>(Math.Max(capacity, 0));
	}

	public T this[int i]
	{
		get { return m_items[i]; }
		set { m_items[i] = value; }
	}

	public void Add(T item)
	{
		m_items.Add(item);
		size = m_items.Count;
	}

	public void Clear()
	{
		m_items.Clear();
		size = 0;
	}

	/// <summary>Empties the list and gives its room back.</summary>
	public void Release()
	{
		Clear();
		m_items.TrimExcess();
	}

	public bool Remove(T item)
	{
		bool removed = m_items.Remove(item);
		size = m_items.Count;
		return removed;
	}

	public bool Contains(T item) { return m_items.Contains(item); }

	public void Sort(Comparison<T> comparer) { m_items.Sort(comparer); }

	public IEnumerator<T> GetEnumerator() { return m_items.GetEnumerator(); }

	IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}

// Stands in for NGUI 2.x BetterList<T>: a growing list with a public size.
using System;
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
	T[] buffer;
	public int size = 0;

	public BetterList(int capacity)
	{
		buffer = new T[capacity > 0 ? capacity : 0];
	}

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (buffer == null || size == buffer.Length)
		{
			T[] newList = new T[buffer == null || buffer.Length == 0 ? 32 : buffer.Length << 1];
			if (buffer != null && size > 0) Array.Copy(buffer, newList, size);
			buffer = newList;
		}
		buffer[size++] = item;
	}

	public void Clear() { size = 0; }

	/// <summary>Clears the list and lets go of the buffer.</summary>
	public void Release()
	{
		size = 0;
		buffer = null;
	}

	/// <summary>Removes the first item equal to item; false when there is none.</summary>
	public bool Remove(T item)
	{
		if (buffer == null) return false;
		for (int i = 0; i < size; ++i)
		{
			if (EqualityComparer<T>.Default.Equals(buffer[i], item))
			{
				--size;
				buffer[i] = default(T);
				for (int b = i; b < size; ++b) buffer[b] = buffer[b + 1];
				buffer[size] = default(T);
				return true;
			}
		}
		return false;
	}

	public bool Contains(T item)
	{
		if (buffer == null) return false;
		for (int i = 0; i < size; ++i) if (EqualityComparer<T>.Default.Equals(buffer[i], item)) return true;
		return false;
	}

	public void Sort(Comparison<T> comparer)
	{
		if (size > 0) Array.Sort(buffer, 0, size, Comparer<T>.Create(comparer));
	}

	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < size; ++i) yield return buffer[i];
	}

	IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}

/*
 * Wraps a list as a last-in, first-out stack of non-null objects, with index 0 as the top.
 */
using System.Collections.Generic;

using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// Stack„ÇíÊâ±„ÅÜÈö»„Å´Ëß£Êîæ„Åô„Çã„ÇÑ„Å§„Åå„ÅÑ„Å™„Åã„Å£„Åü‰∫∫Áî®
/// </summary>
public class ObjectStacker		
{
	private List<object>	m_Stack	= new List<object>();
	
	/// <summary>
	/// „Éá„Çπ„Éà„É©„ÇØ„Çø
	/// </summary>
	~ObjectStacker()
	{
		// After the list is dropped here, Push returns false and Pop and Peek return null.
		if( m_Stack != null ) {
			m_Stack.Clear();
		}
		m_Stack	= null;
	}

	/// <summary>
	/// Ë¶ÅÁ¥†„ÇíÁ©ç„ÇÄ
	/// </summary>
	public bool Push( object obj )
	{
		if( m_Stack == null ) {
			return false;
		}
		
		if( obj == null ) {
			return false;
		}
		
		// Inserting at 0 shifts every element, so each push and pop costs time proportional to the
		// stack size.
		m_Stack.Insert( 0, obj );
		
		return true;
	}
	/// <summary>
	/// ‰∏ÄÁï™‰∏ä„ÇíÂèñ„ÇäÂá∫„Åó
	/// </summary>
	/// <returns>The pop.</returns>
	public object Pop()
	{
		if( m_Stack == null ) {
			return null;
		}
		
		// Push rejects null, so a null result here always means the stack is empty or gone.
		if( m_Stack.Count <= 0 ) {
			return null;
		}
		
		object obj	= m_Stack[0];
		m_Stack.RemoveAt( 0 );
		
		return obj;
	}
	/// <summary>
	/// ‰∏ÄÁï™‰∏ä„ÇíË¶ó„Åç
	/// </summary>
	/// <returns>The peek.</returns>
	public object Peek()
	{
		if( m_Stack == null ) {
			return null;
		}
		
		if( m_Stack.Count <= 0 ) {
			return null;
		}
		
		return m_Stack[0];
	}
}

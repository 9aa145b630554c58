/*
 * A list of pooled text items that creates its pool on the first Add and routes item clicks and
 * presses to onSelect and onPress. Once maxItems is reached, Add reuses slots by copying contents
 * between them instead of creating new ones. The pool is disposed whenever the component is
 * disabled.
 */
using System;
using UnityEngine;

public class TextList : MonoBehaviour
{
	public System.Action<TextItem> onSelect = null;
	
	public System.Action<TextItem, bool> onPress = null;
	
	public Transform containerRoot = null;
	
	public Style style = Style.Text;
	
	public int maxItems;
	
	public int itemHeight;
	
	public TextItem itemPrefab = null;
	
	protected ObjectPool<TextItem> itemPool = null;

	public int Count
	{
		get { return (itemPool != null) ? itemPool.Used : 0; }
	}

	public TextItem this[int index]
	{
		get { return (itemPool != null) ? itemPool[index] : null; }
	}
	
	private void OnDisable()
	{
		if (itemPool != null)
		{
			itemPool.Dispose();
		}
		itemPool = null;
	}

	public TextItem Add(int index = -1)
	{
		TextItem textItem = null;
		
		if (IsValid())
		{
			int count = Count;
			// An index below 0 or past the end means append at the end.
			if (index < 0 || index > count)
			{
				index = count;
			}
			
			if (count < maxItems)
			{
				textItem = itemPool.Get(null, index);
				// Text style stacks items downward (y = -index × itemHeight); Chat style stacks
				// them upward.
				textItem.transform.localPosition = new Vector3(0f, (float)itemHeight, 0f) * (style == Style.Chat ? index : -index);
				++count;
				++index;
			}
			
			// Chat style then copies each slot's contents one slot up, from the add position down
			// to 0, and returns slot 0, so the newest line sits lowest.
			if (style == Style.Chat)
			{
				if (index > 0)
				{
					textItem = itemPool[--index];
					
					while (index > 0)
					{
						TextItem destItem = textItem;
						textItem = itemPool[--index];
						destItem.Duplicate(textItem);
					}
				}
			}
			else
			{
				// When a Text-style list is full, contents shift down one slot and the slot before
				// the add position is returned. With maxItems 3 holding A, B, C, Add() leaves B
				// and C in slots 0 and 1 and returns slot 2 for the new line.
				if (textItem == null)
				{
					textItem = itemPool[0];
					
					for (int i = 1; i < index; ++i)
					{
						TextItem destItem = textItem;
						textItem = itemPool[i];
						destItem.Duplicate(textItem);
					}
				}
			}
			
			itemPool.RenameAll();
		}
		
		return textItem;
	}

	public void Remove(TextItem item)
	{
		if (itemPool != null)
		{
			itemPool.Back(item, null);
		}
	}

	public TextItem Find(Predicate<TextItem> match)
	{
		return (itemPool != null) ? itemPool.Find(match) : null;
	}
	
	public void Clear()
	{
		if (itemPool != null)
		{
			itemPool.ClearActive(true);
		}
	}
	
	private bool IsValid()
	{
		if (itemPool == null)
		{
			if (containerRoot != null)
			{
				if (itemPrefab != null)
				{
					itemPool = new ObjectPool<TextItem>(itemPrefab, containerRoot, (TextItem item) => {
						UIEventListener idList = UIEventListener.Get(item.gameObject);
						idList.onClick = OnSelectItem;
						idList.onPress = OnPressItem;
					}, true);
				}
			}
		}
		return (itemPool != null);
	}
	
	private void OnSelectItem(GameObject obj)
	{
		if (onSelect != null)
		{
			TextItem item = obj.GetComponent<TextItem>();
			if (item != null)
			{
				onSelect(item);
			}
		}
	}

	private void OnPressItem(GameObject obj, bool status)
	{
		if (onPress != null)
		{
			TextItem item = obj.GetComponent<TextItem>();
			if (item != null)
			{
				onPress(item, status);
			}
		}
	}

	public enum Style
	{
		Text = 0,
		Chat
	}
}

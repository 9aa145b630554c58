/*
 * A text list shown as a pop-up menu. Open fills it from label and parameter pairs and picks
 * whether it grows above or below the touch point. It tracks which entry is highlighted by
 * broadcasting messages to the item objects.
 */
using System;
using System.Collections.Generic;

public class ContextMenu : TextList
{
	public Position position = Position.Auto;
	
	private UnityEngine.Camera cachedCamera;
	private ContextMenuItem selectedMenuItem;
	private bool isOpen = false;

	public TextItem SelectedItem
	{
		get { return (selectedMenuItem != null) ? selectedMenuItem.GetComponent<TextItem>() : null; }
	}

	public bool IsOpen
	{
		get { return isOpen; }
	}

	private UnityEngine.Camera CachedCamera
	{
		get
		{
			if (cachedCamera == null)
			{
				cachedCamera = NGUITools.FindCameraForLayer(gameObject.layer);
			}
			return cachedCamera;
		}
	}
	
	/// <summary>
	/// In Auto mode the container moves to the last touch point. A point above the world origin (y
	/// &gt; 0) opens the menu below it in Text style; otherwise the menu opens above it in Chat
	/// style. The style is set before any Add call because Add uses it to place items. start is the
	/// index of the item to preselect, and the default of -1 matches none.
	/// </summary>
	public void Open(List<Tuple<string, object>> menuItemList, int start = -1)
	{
		Position p = position;
		
		if (p == Position.Auto)
		{
			if (CachedCamera != null && containerRoot != null)
			{
				containerRoot.position = CachedCamera.ScreenToWorldPoint(UICamera.lastTouchPosition);
			}
			p = (containerRoot.position.y > 0f) ? Position.Below : Position.Above;
		}

		style = (p == Position.Below) ? Style.Text : Style.Chat;
		
		if (menuItemList != null)
		{
			for (int i = 0; i < menuItemList.Count; ++i)
			{
				Tuple<string, object> item = menuItemList[i];
				TextItem t = Add();
				t.Index = i;
				t.Message = item.Item1;
				t.Parameter = item.Item2;
			}
			selectedMenuItem = null;
			for (int i = 0; i < itemPool.Used; ++i)
			{
				TextItem m = itemPool[i];
				ContextMenuItem mi = ContextMenuItem.Get(m.gameObject);
				if (mi != null)
				{
					mi.onSelect = OnSelectItem;
					if (m.Index == start)
					{
						selectedMenuItem = mi;
					}
				}
			}
			UpdateSelectedMenuItem(selectedMenuItem);
			
			isOpen = true;
		}
	}

	public void Close()
	{
		isOpen = false;
		// Sending OnDisable to itself runs TextList's handler, which disposes the item pool so the
		// next Open starts from an empty list.
		SendMessage("OnDisable", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
	
	public void UpdateSelectedMenuItem(ContextMenuItem menuItem)
	{
		selectedMenuItem = menuItem;
		
		if (selectedMenuItem != null)
		{
			containerRoot.BroadcastMessage("OnChangeSelectedItem", selectedMenuItem, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			containerRoot.BroadcastMessage("OnClearSelectedItem", UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private void OnSelectItem(ContextMenuItem menuItem)
	{
		if (menuItem != selectedMenuItem)
		{
			UpdateSelectedMenuItem(menuItem);
		}
	}
	
	public enum Position
	{
		Auto = 0,
		Above = 1,
		Below = 2
	}
}

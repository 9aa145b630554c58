/*
 * A menu with a fixed set of item slots. It opens by activating its container, fills the slots
 * from five-part tuples, and keeps the current selection in step with hover messages from the
 * items. In the Flexibly style it also moves to the last touch point and plays an opening
 * animation chosen by which quarter of the screen that point lies in.
 */
using UnityEngine;

public class SimpleContextMenu : MonoBehaviour
{
	[SerializeField]
	GameObject containerRoot = null;

	[SerializeField]
	ContextMenuItem[] menuItems = null;

	[SerializeField]
	string[] animNames = null;

	public enum Direction
	{
		RightDown = 0,
		RightUp,
		LeftDown,
		LeftUp
	}

	public enum Style
	{
		Sticky = 0,
		Flexibly = 1
	}

	[SerializeField]
	Style style = Style.Sticky;

	UnityEngine.Camera cachedCamera = null;
	Transform cachedRoot = null;

	ContextMenuItem selectedItem = null;

	bool isOpen = false;

	public ContextMenuItem SelectedItem
	{
		get { return selectedItem; }
	}

	public bool IsOpen
	{
		get { return isOpen; }
	}

	UnityEngine.Camera CachedCamera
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

	Transform CachedRoot
	{
		get
		{
			if (cachedRoot == null && containerRoot != null)
			{
				cachedRoot = containerRoot.transform;
			}
			return cachedRoot;
		}
	}

	public void Open()
	{
		selectedItem = null;
		OpenSelf();
	}

	/// <summary>
	/// Each tuple gives the label, colour, whether the item is selectable, its parameter, and
	/// whether it starts selected; when several are flagged, the last one wins. Entries past the
	/// slot count are dropped. Unused slots are blanked and set to None so they cannot be hovered.
	/// </summary>
	public void Open(System.Collections.Generic.IEnumerable<Tuple<string, Color, bool, object, bool>> menuList)
	{
		if (menuList != null)
		{
			selectedItem = null;
			int i = 0;
			foreach (Tuple<string, Color, bool, object, bool> item in menuList)
			{
				if (i >= menuItems.Length)
				{
					break;
				}

				ContextMenuItem mi = menuItems[i];
				mi.Label = item.Item1;
				mi.LabelColor = item.Item2;
				mi.Type = item.Item3 ? ContextMenuItem.ItemType.Menu : ContextMenuItem.ItemType.None;
				mi.Parameter = item.Item4;

				if (item.Item5)
				{
					selectedItem = mi;
				}

				++i;
			}
			for (; i < menuItems.Length; ++i)
			{
				ContextMenuItem mi = menuItems[i];
				mi.Label = string.Empty;
				mi.Type = ContextMenuItem.ItemType.None;
			}

			OpenSelf();
		}
	}

	public void Close()
	{
		isOpen = false;
		containerRoot.SetActive(false);
	}

	public void UpdateSelectedMenuItem(ContextMenuItem menuItem)
	{
		selectedItem = menuItem;

		if (selectedItem != null)
		{
			containerRoot.BroadcastMessage("OnChangeSelectedItem", selectedItem, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			containerRoot.BroadcastMessage("OnClearSelectedItem", SendMessageOptions.DontRequireReceiver);
		}
	}

	void OpenSelf()
	{
		isOpen = true;
		containerRoot.SetActive(true);
		UpdateSelectedMenuItem(selectedItem);

		Direction dir = Direction.RightDown;

		if (style == Style.Flexibly && CachedCamera != null && CachedRoot != null)
		{
			cachedRoot.position = CachedCamera.ScreenToWorldPoint(UICamera.lastTouchPosition);

			// Example: a touch at world x 0.3, y 0.2 is up and to the right, so the menu opens
			// LeftDown, index 2 in animNames. The animation plays only when that index exists and
			// the component is not set to play automatically.
			if (cachedRoot.position.y > 0f)
			{
				dir = (cachedRoot.position.x > 0f) ? Direction.LeftDown : Direction.RightDown;
			}
			else
			{
				dir = (cachedRoot.position.x > 0f) ? Direction.LeftUp : Direction.RightUp;
			}

			if ((int)dir < animNames.Length)
			{
				Animation anim = containerRoot.GetComponent<Animation>();
				if (anim != null && !anim.playAutomatically)
				{
					anim.Rewind();
					anim.Play(animNames[(int)dir]);
				}
			}
		}
	}

	void OnSelectItem(ContextMenuItem menuItem)
	{
		if (menuItem != selectedItem)
		{
			UpdateSelectedMenuItem(menuItem);
		}
	}

	/// <summary>
	/// Clears the selection only when the item leaving hover is the selected one, so a late message
	/// from another item does not drop it.
	/// </summary>
	void OnUnselectItem(ContextMenuItem menuItem)
	{
		if (menuItem == selectedItem)
		{
			UpdateSelectedMenuItem(null);
		}
	}
}

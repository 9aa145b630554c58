/*
 * A hoverable menu entry that checks every frame whether the UI camera's last raycast hit its own
 * collider. It reports entering and leaving that state through the onSelect callback and by
 * messages to targetMenu. It shows its selectedItem highlight only when a menu broadcast names
 * this item as the selection.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ContextMenuItem : MonoBehaviour
{
	[SerializeField]
	UILabel label = null;

	[SerializeField]
	int index = 0;
	
	[SerializeField]
	GameObject targetMenu = null;
	
	[SerializeField]
	ItemType itemType = ItemType.Menu;

	bool isSelected = false;
	Color color = Color.white;

	public System.Action<ContextMenuItem> onSelect = null;
	
	public GameObject selectedItem = null;
	
	public int Index
	{
		get { return index; }
		set { index = value; }
	}
	
	public string Label
	{
		get { return label.text; }
		set { label.text = value; }
	}
	
	public Color LabelColor
	{
		get { return color; }
		// Re-assigning Type reapplies the new colour to the label.
		set { color = value; Type = itemType; }
	}
	
	public ItemType Type
	{
		get
		{
			return itemType;
		}
		set
		{
			itemType = value;
			
			if (label != null)
			{
				// A None item is dimmed by halving every channel, alpha included: white becomes
				// 0.5, 0.5, 0.5, 0.5.
				label.color = color * ((value == ItemType.None) ? 0.5f : 1f);
			}
		}
	}

	public object Parameter { get; set; }

	private void Start()
	{
		Type = itemType;
	}
	
	private void Update()
	{
		// Items of type None skip hover tracking, so they never report a selection.
		if (itemType != ItemType.None)
		{
		    RaycastHit hit = UICamera.lastHit;
		
		    if (hit.collider != null && (hit.collider == collider))
		    {
		        if (!isSelected)
		        {
		            isSelected = true;
		            
		            if (onSelect != null)
		            {
		                onSelect(this);
		            }

		            if (targetMenu != null)
		            {
		                targetMenu.SendMessage("OnSelectItem", this, SendMessageOptions.DontRequireReceiver);
		            }
		        }
		    }
		    else if (isSelected)
		    {
		        isSelected = false;
		        
		        if (targetMenu != null)
		        {
		            targetMenu.SendMessage("OnUnselectItem", this, SendMessageOptions.DontRequireReceiver);
		        }
		    }
		}
	}

	/// <summary>
	/// Adds the component when it is missing, so this returns null only for a null object.
	/// </summary>
	public static ContextMenuItem Get(GameObject go)
	{
		if (go == null)
		{
			return null;
		}
		
		ContextMenuItem item = go.GetComponent<ContextMenuItem>();
		
		if (item == null)
		{
			item = go.AddComponent<ContextMenuItem>();
		}
		
		return item;
	}
	
	private void OnClearSelectedItem()
	{
		OnChangeSelectedItem(null);
	}
	
	private void OnChangeSelectedItem(ContextMenuItem item)
	{
		if (selectedItem != null)
		{
			selectedItem.gameObject.SetActive((item == this));
		}
	}
	
	public enum ItemType
	{
		Menu = 0,
		None
	}
}

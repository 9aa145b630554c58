/*
 * Shows a base card and an optional extra card, and passes clicks and drops on to public
 * callbacks. Start connects the select, synthesis and add-drop listeners to onSelect, onSynthesis
 * and onDropAdd. Each callback is checked for null when the event fires, so it can be assigned at
 * any time. Setup and SetupAdd move card views under their placeholders and remember them.
 * RemoveAdd forgets the extra card and shows the hint message again, and OnDisable clears both
 * references.
 */
using System;
using UnityEngine;

public class SkillAcquireView : MonoBehaviour {
	#region - Callback -
	public delegate void DropBaseDelegate(CardView droppedCard);
	#endregion

	#region - InspectorObject -
	[SerializeField] private UIEventListener selectEvent = null;
	[SerializeField] private UIEventListener synthEvent = null;

	[SerializeField] private UILabel dispName = null;
	[SerializeField] private UILabel dispSkillName = null;
	[SerializeField] private Transform placeHolder = null;

	[SerializeField] private UIEventListener addEvent = null;
	[SerializeField] private Transform addCardTransform = null;
	[SerializeField] private GameObject msgObject = null;
	#endregion

	#region - Member -
	#region - Event -
	public Action onSelect = null;
	public Action onSynthesis = null;
	public DropBaseDelegate onDropAdd = null;
	#endregion

	private CardView baseCard = null;
	private CardView addCard = null;
	#endregion

	#region - Method -
	/// <summary>
	/// Setting null clears the label and hides the select button. Any other value, even an empty
	/// string, shows the button.
	/// </summary>
	public string SkillName {
		get{ return dispSkillName.text; }
		set {
			if(value != null) {
				dispSkillName.text = value;
				selectEvent.gameObject.SetActive (true);
			} else {
				dispSkillName.text = string.Empty;
				selectEvent.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// The getter reads the listener's collider, but the setter goes through the NGUIWidgetSwitch
	/// on the same object.
	/// </summary>
	public bool IsEnableSynthesis { 
		get{ return synthEvent.collider.enabled; } 
		set{ synthEvent.GetComponent<NGUIWidgetSwitch>().SetActive(value); }
	}

	public bool IsAddEvent { 
		get{ return addEvent.collider.enabled; } 
		set{ addEvent.collider.enabled = value; }
	}

	public CardView BaseCard {
		get{ return baseCard; }
	}

	public CardView AddCard {
		get{ return addCard; }
	}

	// constructor / destructor
	void Start() {
		selectEvent.onClick = delegate(GameObject go) {
			if (onSelect != null) {
				onSelect();
			}
		};

		synthEvent.onClick = delegate(GameObject go) {
			if(onSynthesis != null) {
				onSynthesis();
			}
		};

		addEvent.onDrop = delegate(GameObject go, GameObject droppedObj) {
			if(onDropAdd != null) {
				// If the dropped object has no CardView, onDropAdd receives null.
				onDropAdd(droppedObj.GetComponent<CardView>());
			}
		};
	}

	/// <summary>
	/// Only the references are dropped here; the card objects stay parented where they were.
	/// </summary>
	void OnDisable() {
		baseCard = null;
		addCard = null;
	}

	/**
	 * ベースカード登録.
	 */
	public void Setup(CardView card, string name) {
		// ベースカード
		if(card != null) {
			Transform trans = card.transform;
			// Zeroing the local position and resetting the scale centres the card on the
			// placeholder, whatever its previous parent was.
			trans.parent = placeHolder;
			trans.localPosition = Vector3.zero;
			trans.localScale = Vector3.one;
		}
		// The base card is stored even when it is null, which clears any earlier base card; the
		// name label is updated in every case.
		baseCard = card;

		// 名称
		dispName.text = name;
	}

	/**
	 * 追加カード登録.
	 */
	public void SetupAdd(CardView card) {
		// A null card is ignored, so any card already added stays registered.
		if(card == null) {
			return;
		}

		card.transform.parent = addCardTransform;
		card.transform.localPosition = Vector3.zero;
		card.transform.localScale = Vector3.one;
		addCard = card;

		msgObject.SetActive(false);
	}

	public void RemoveAdd() {
		if(addCard == null) {
			return;
		}

		// The card's GameObject is not moved or destroyed here; only the reference and the hint
		// visibility change.
		addCard = null;

		msgObject.SetActive(true);
	}
	#endregion
}

/*
 * Lays out a grid of card views, rows by columns, built from a prefab, and passes on clicks to
 * onClickCard. Awake sizes the slot array, so it must run before CreateSlot. CreateSlot fills the
 * array and ends by calling Reposition, which centres the grid on this transform.
 */
using System;
using UnityEngine;

public class CardDeckView : MonoBehaviour
{
	public delegate void ClickCardDelegate(CardView card);

	public ClickCardDelegate onClickCard;

	[SerializeField]
	private CardView cardPrefab;

	[SerializeField]
	private int rows = 1;

	[SerializeField]
	private int columns = 1;

	[SerializeField]
	private Vector2 size;

	[SerializeField]
	private float padding = 2f;

	private CardView[] cardList;

	public int SlotCount
	{
		get
		{
			return rows * columns;
		}
	}

	public CardView this[int index]
	{
		get
		{
			// Only the upper bound is checked; any index at or above SlotCount yields null.
			return (index >= SlotCount) ? null : cardList[index];
		}
	}

	public CardView Prefab
	{
		get
		{
			return cardPrefab;
		}
	}

	private void Awake()
	{
		cardList = new CardView[SlotCount];
	}

	public void CreateSlot(Action<CardView> onCreateCard = null)
	{
		Transform parent = base.transform;
		for (int i = 0; i < cardList.Length; i++)
		{
			CardView cardView = ObjectUtils.Instantiate(cardPrefab, parent);
			// If instantiation gives null, that slot stays null, and Reposition skips it.
			if (!(cardView == null))
			{
				GameObject gameObject = cardView.gameObject;
				UIEventListener.Get(gameObject).onClick = OnClickCard;
				if (onCreateCard != null)
				{
					onCreateCard(cardView);
				}
				cardList[i] = cardView;
			}
		}
		Reposition();
	}

	public void Reposition()
	{
		// Top-left start point: with 3 columns, size.x 10 and padding 2, x is -12, so the cards
		// sit at -12, 0 and 12. Rows run downward from the top.
		Vector3 vector = new Vector3(0f - (size.x + padding) * (float)(columns - 1) * 0.5f, (size.y + padding) * (float)(rows - 1) * 0.5f);
		int num = 0;
		for (int i = 0; i < rows; i++)
		{
			for (int j = 0; j < columns; j++)
			{
				CardView cardView = cardList[num++];
				if (!(cardView == null))
				{
					cardView.transform.localPosition = new Vector3(vector.x + (size.x + padding) * (float)j, vector.y - (size.y + padding) * (float)i, 0f);
					cardView.SetStatus(true, false);
				}
			}
		}
	}

	private void OnClickCard(GameObject go)
	{
		if (onClickCard != null)
		{
			CardView component = go.GetComponent<CardView>();
			// A click is dropped for a hidden card or a card whose CardId is negative.
			if (!(component == null) && !component.IsHide && component.CardId >= 0)
			{
				onClickCard(component);
			}
		}
	}
}

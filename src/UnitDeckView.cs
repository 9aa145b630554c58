/*
 * Builds the slots of a unit deck at a fixed list of placement transforms and forwards card clicks
 * and drops to delegates that callers assign. CreateSlot instantiates one slot per non-null
 * placement and records its index. It hooks both the MS and pilot card objects of each slot to the
 * same click and drop handlers. A null placement produces no slot, so the indexer returns null for
 * it, as it does for indices at or past SlotCount.
 */
using UnityEngine;

/// <summary>
/// 部隊構成要素
/// </summary>
public class UnitDeckView : MonoBehaviour
{
    public delegate void ClickCardDelegate(CardView card);
    public delegate void DropSlotDelegate(SlotView slot, CardView slotCard, CardView droppedCard);

    public ClickCardDelegate onClickCard;
    public DropSlotDelegate onDropSlot;

    [SerializeField] SlotView slotPrefab = null;
    [SerializeField] Transform[] placeList = null;     // 部隊要素の位置のリスト(編成数に足りない場合はTransformをnullに指定する)

    SlotView[] slotList;

    public int SlotCount { get { return placeList.Length; } }
    public SlotView this[int index] { get { return index < SlotCount ? slotList[index] : null; } }

    void Awake()
    {
        // The array is sized to all placements, including null ones, so a slot's position in it
        // matches its Index.
        slotList = new SlotView[placeList.Length];
    }

    /// <summary>
    /// スロットを作成
    /// </summary>
    public void CreateSlot()
    {
        for (int i = 0; i < SlotCount; i++)
        {
            var parent = placeList[i];
            if (parent != null)
            {
                var slot = ObjectUtils.Instantiate<SlotView>(slotPrefab, parent, null);
                if (slot != null)
                {
                    slot.Index = i;
                    SetupDelegate(slot);
                    slotList[i] = slot;
                }
            }
        }
    }

    /// <summary>
    /// スロットのためのデリゲートをセットアップ
    /// </summary>
    void SetupDelegate(SlotView slot)
    {
        var msObject = slot.MS.gameObject;
        var prObject = slot.Pilot.gameObject;
        var listenerMS = UIEventListener.Get(msObject);
        var listenerPr = UIEventListener.Get(prObject);
        listenerMS.onClick = listenerPr.onClick = OnClickCard;
        listenerMS.onDrop = listenerPr.onDrop = (go, droppedObj) =>
        {
            if (onDropSlot != null)
            {
                var card = droppedObj.GetComponent<CardView>();
                // A drop is forwarded only when the dropped object is an MS or pilot card and the
                // card under it is an MS card or a visible card.
                if (card != null && (card is MSCardView || card is PilotCardView))
                {
                    var slotCard = go.GetComponent<CardView>();
                    if (slotCard != null && (slotCard is MSCardView || !slotCard.IsHide))
                    {
                        onDropSlot(slot, slotCard, card);
                    }
                }
            }
        };
    }

    /// <summary>
    /// カードがクリックされたとき
    /// </summary>
    void OnClickCard(GameObject go)
    {
        if (onClickCard != null)
        {
            CardView card = go.GetComponent<CardView>();
            // Hidden cards and cards with a negative CardId are not reported.
            if (card != null && !card.IsHide && card.CardId >= 0)
            {
                onClickCard(card);
            }
        }
    }
}

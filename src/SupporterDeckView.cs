/*
 * Builds a single supporter slot from a prefab under Place and forwards clicks and drops on its
 * card to the public delegates after filtering them. Create must run before SupporterSlot returns
 * anything but null. The delegates can be set at any time, because each handler checks for null on
 * every event.
 */
using UnityEngine;

public class SupporterDeckView : MonoBehaviour {
    public delegate void ClickCardDelegate(CardView card);
    public delegate void DropSlotDelegate(CardView card, CardView droppedCard);
    public ClickCardDelegate onClickCard;
    public DropSlotDelegate onDropCard;
    [SerializeField]
    private SupporterSlotView captianSlotPrefab;
    [SerializeField]
    private Transform Place;
    public SupporterSlotView SupporterSlot { get { return this.supporterSlot; } }
    private SupporterSlotView supporterSlot;

    public void Create() {
        // Create does not remove an earlier slot, so calling it twice leaves two slots, and only
        // the second is kept in supporterSlot.
        var captain = ObjectUtils.Instantiate<SupporterSlotView>(this.captianSlotPrefab, this.Place, null);
        if (captain != null) {
            this.SetupDelegate(captain);

            this.supporterSlot = captain;
        }
    }
    private void SetupDelegate(SupporterSlotView card) {
        var cardGo = card.Supporter.gameObject;
        var eventListener = UIEventListener.Get(cardGo);
        // The listener sits on the supporter card object itself, so the handlers receive that
        // card's GameObject as go.
        eventListener.onClick = this.OnClickCard;
        eventListener.onDrop = this.OnDrop;
    }

    private void OnClickCard(GameObject go) {
        if (this.onClickCard != null) {
            CardView card = go.GetComponent<CardView>();
            // Clicks on a hidden card or on an empty one (a negative CardId) are ignored.
            if (card != null && !card.IsHide && card.CardId >= 0)
                this.onClickCard(card);
        }
    }

    private void OnDrop(GameObject go, GameObject droppedObj) {
        if (this.onDropCard != null) {
            CardView droppedCard = droppedObj.GetComponent<CardView>();
            // Only support cards can be dropped here; other dragged cards are ignored.
            if (droppedCard != null && droppedCard is SupportCardView) {
                CardView card = go.GetComponent<CardView>();
                // A target that is a SupportCardView is accepted even when it is hidden, so a
                // support card can be dropped into an empty slot. Any other card must be visible.
                if (card != null && (card is SupportCardView || !card.IsHide)) {
                    this.onDropCard(card, droppedCard);
                }
            }
        }
    }
}

/*
 * A slot holding one support card, created from a prefab in Awake. SetSlotStatus hides the card
 * when its id is -1 and shows an OK or NG sprite in its place. Lock passes selectability to the
 * card.
 */
using UnityEngine;

public class SupporterSlotView : MonoBehaviour {
    public enum Status : int {
        OK = 0,
        NG,
        /// <summary>
        /// MAX has no case in SetSlotStatus, so passing it leaves the sprite name unchanged.
        /// </summary>
        MAX,
    }
    [SerializeField]
    private GameObject supportRoot;
    [SerializeField]
    private UISprite supportStatus;
    [SerializeField]
    private SupportCardView supportPrefab;

    private SupportCardView support;
    public SupportCardView Supporter { get { return this.support; } }
    public UISprite SpStatus { get { return this.supportStatus; } }

    // Use this for initialization
    void Awake () {
		this.support = ObjectUtils.Instantiate<SupportCardView>(this.supportPrefab, this.supportRoot.transform, "_support");
		this.support.SetStatus(true, false);

        this.collider.enabled = false;
	}
	
    public void SetSlotStatus(SupporterSlotView.Status status) {
        // The card must be hidden or shown before the sprite is enabled below, because the sprite
        // follows IsHide.
        this.support.SetHide(this.support.CardId == -1);
        switch (status) {
        case SupporterSlotView.Status.OK: supportStatus.spriteName = "spr_sb_ok"; break;
        case SupporterSlotView.Status.NG: supportStatus.spriteName = "spr_sb_ng"; break;
        }
        // The status sprite is visible only while the card is hidden, meaning the slot is empty.
        this.supportStatus.enabled = this.support.IsHide;
    }

    public void Lock(bool tf) {
        this.support.SetSelectable(tf);
    }
}

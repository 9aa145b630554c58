/*
 * One slot of a unit that holds an MS card and a pilot card, each created from a prefab under its
 * own root in Awake. SelectMode shows one root at a time, and Lock passes selectability to both
 * cards. SetSlotStatus hides empty cards and shows a status sprite in their place.
 */
using UnityEngine;

public class SlotView : MonoBehaviour {
    public enum Mode : int {
        MS = 0,
        PILOT = 1,
    }
    public enum Status : int {
        OK = 0,
        NG = 1,
    }

    public int Index { get; set; }
    [SerializeField]
    private GameObject msRoot;
    [SerializeField]
    private GameObject pilotRoot;
    [SerializeField]
    private UISprite msStatus;
    [SerializeField]
    private UISprite pilotStatus;
    [SerializeField]
    private MSCardView msPrefab;
    [SerializeField]
    private PilotCardView pilotPrefab;

    private MSCardView ms;
    public MSCardView MS { get { return this.ms; } }
    private PilotCardView pilot;
    public PilotCardView Pilot { get { return this.pilot; } }
    public UISprite MSStatus { get { return this.msStatus; } }
    public UISprite PilotStatus { get { return this.pilotStatus; } }
    public MSCardView MSPrefab { get { return this.msPrefab; } }
    public PilotCardView PilotPrefab { get { return this.pilotPrefab; } }

    // Use this for initialization
    void Awake () {
		// The MS and Pilot properties return null until Awake has run and created these instances.
		this.ms = ObjectUtils.Instantiate<MSCardView>(this.msPrefab, this.msRoot.transform, "_ms");
		this.ms.SetStatus(true, false);
		this.pilot = ObjectUtils.Instantiate<PilotCardView>(this.pilotPrefab, this.pilotRoot.transform, "_pilot");
		this.pilot.SetStatus(true, false);

        this.collider.enabled = false;
	}

    public void SelectMode(Mode mode) {
        // Any mode other than MS counts as pilot, so only MS shows the MS root.
        bool isPilot = mode != Mode.MS;
        this.msRoot.SetActive(!isPilot);
        this.pilotRoot.SetActive(isPilot);
    }

    public void Lock(bool tf) {
        this.ms.SetSelectable(tf);
        this.pilot.SetSelectable(tf);
    }

    public void SetSlotStatus(Status status) {
        // A CardId of -1 marks an empty slot, and the card is hidden in that case.
        this.ms.SetHide(this.ms.CardId == -1);
        switch(status) {
        case Status.OK: msStatus.spriteName = "spr_sb_ok"; break;
        case Status.NG: msStatus.spriteName = "spr_sb_ng"; break;
        }
        // The status sprite shows only where the card is hidden, so a filled slot shows the card
        // and an empty one shows OK or NG.
        this.msStatus.enabled = this.ms.IsHide;

        this.pilot.SetHide(this.pilot.CardId == -1);
        // The pilot sprite ignores the status argument. It reads OK whenever the MS card holds an
        // id other than -1, and NG otherwise.
        pilotStatus.spriteName = this.ms.CardId != -1 ? "spr_sb_ok" : "spr_sb_ng";
        this.pilotStatus.enabled = this.pilot.IsHide;
    }
}

/*
 * Draws one card in the UI: a picture, a frame that marks it hidden, a pulsing selection
 * highlight, a counter box, and a status bar whose colour, icon and message follow a Status value
 * and a lock-icon mode. Callers set StatusIcon and StatusMsg and then call LayoutCondition, which
 * is the only place those values reach the bar's widgets. The hidden and selectable flags are
 * mirrored onto the frame and the collider. Duplicate copies another card's picture and status and
 * lays the bar out again. Subclasses extend Awake and Duplicate and call the base versions, so
 * these defaults and copies still happen.
 */
using UnityEngine;

public class CardView : MonoBehaviour {
    public interface IDraggable {
        bool IsDraggable { get; set; }
    }
    public interface ICheckable {
        bool Check { get; set; }
        void SetCheckable(bool isCheckable);
        bool IsCheckable();
    }
    public enum Status {
        None,
        Auction,
        Sortie,
        Repair,
        Alert,
        Locked,
    }
    public enum LockIconType {
        Constitution,   //編成中のユニットを表示する際に、ユニットが編成中だったら売却禁止を 表示する (情報を開示しない)
        Unit,           //ユニット選択UIなどから警告を出す (条件が新しくなった際の導を意図する)
        MAX,
    }

    ////////////////////////////////////////////////////////////
    /// UI

    [SerializeField]
    private GameObject frame;
    [SerializeField]
    private UITexture picture;
    [SerializeField]
    private GameObject dummy;
    [SerializeField]
    private GameObject selector;

    [SerializeField]
    private GameObject condition;
    [SerializeField]
    private GameObject lockIcon;
    [SerializeField]
    private UISlicedSprite statusBar;
    [SerializeField]
    private UISprite statusIcon;
    [SerializeField]
    private UILabel statusMsg;

    [SerializeField]
    private GameObject boxRoot;
    [SerializeField]
    private UILabel boxRemain;

    private Status status = Status.None;
    private bool isHide = false;
    /// <summary>
    /// Defaults to Unit, so a Locked card shows no lock icon unless a caller switches the mode to
    /// Constitution.
    /// </summary>
    private LockIconType islocktype = LockIconType.Unit;
    private bool isSelectable = true;
    /// <summary>
    /// These are local offsets that place the message and the icon side by side. iconOrg is used
    /// only when a message is present, and msgOrg only for the statuses that show an icon.
    /// </summary>
    private static readonly Vector3 msgOrg = new Vector3(-13.69981f, 0.0f, 0.0f);
    private static readonly Vector3 iconOrg = new Vector3(30.0f, 0.0f, 0.0f);


    ////////////////////////////////////////////////////////////
    /// パラメータ

    public int CardId { get; set; }

    public UITexture Picture {
        get { return this.picture; }
    }
    public GameObject Dummy {
        get { return this.dummy; }
    }
    public string StatusMsg {
        get { return this.statusMsg.text; }
        set { this.statusMsg.text = value; }
    }
    public Status StatusIcon {
        get { return this.status; }
        set { this.status = value; }
    }
    public LockIconType LockIconSetting {
        get { return this.islocktype; }
        set { this.islocktype = value; }
    }
    public bool IsHide {
        get { return this.isHide; }
    }
    public bool IsSelectable {
        get { return this.isSelectable; }
    }


    ////////////////////////////////////////////////////////////
    /// 初期化

    protected virtual void Awake() {
        // The card starts with the condition bar and lock icon hidden, the frame shown and the
        // collider on (the field defaults), and the counter box hidden through a negative count.
        this.condition.SetActive(false);
        if (this.lockIcon != null) { this.lockIcon.SetActive(false); }
        this.SetStatus(this.isHide, this.isSelectable);
        this.DispBoxRemain(-1);
    }

    /// <summary>
    /// The bar colour starts from a value chosen by whether a message exists, and the status cases
    /// override it. None and Locked set no colour, so they keep that starting colour.
    /// </summary>
    public void LayoutCondition() {
        Color statfocolor = new UnityEngine.Color(0.56f, 0.97f, 0.72f, 0.78f);
        // With no message the icon sits centred; with one, the icon moves to iconOrg to leave room
        // for the text.
        if (string.IsNullOrEmpty(this.statusMsg.text)) {
            this.statusIcon.transform.localPosition = UnityEngine.Vector3.zero;
            this.statusMsg.enabled = false;
        } else {
            statfocolor = new UnityEngine.Color(0.0f, 0.0f, 0.0f, 0.78f);
            this.statusIcon.transform.localPosition = CardView.iconOrg;
            this.statusMsg.enabled = true;
        }

        switch (this.status) {
        case Status.None:
            this.statusMsg.transform.localPosition = Vector3.zero;
            this.statusBar.fillCenter = true;
            this.statusIcon.enabled = false;
            if (this.lockIcon != null) { this.lockIcon.SetActive(false); }
            break;
        case Status.Auction:
            this.statusMsg.transform.localPosition = CardView.msgOrg;
            statfocolor = new Color(0.33f, 0.48f, 0.98f, 0.78f);
            this.statusIcon.spriteName = "spr_icon_auction";
            this.statusBar.fillCenter = true;
            this.statusIcon.enabled = true;
            break;
        case Status.Sortie:
            this.statusMsg.transform.localPosition = CardView.msgOrg;
            statfocolor = new Color(0.56f, 0.97f, 0.72f, 0.78f);
            this.statusIcon.spriteName = "spr_icon_attack";
            this.statusBar.fillCenter = true;
            this.statusIcon.enabled = true;
            break;
        case Status.Repair:
            this.statusMsg.transform.localPosition = CardView.msgOrg;
            statfocolor = new Color(0.86f, 0.29f, 0.28f, 0.78f);
            this.statusIcon.spriteName = "spr_icon_repair";
            this.statusBar.fillCenter = true;
            this.statusIcon.enabled = true;
            break;
        case Status.Alert:
            this.statusMsg.transform.localPosition = Vector3.zero;
            statfocolor = new Color(0.86f, 0.29f, 0.28f, 0.78f);
            this.statusBar.fillCenter = true;
            this.statusIcon.enabled = false;
            break;

        // Constitution shows the lock icon only when there is no message, and then hides the
        // status icon. Unit always hides the lock icon and shows at most a centred message.
        case Status.Locked:
            switch (this.LockIconSetting) {
            case LockIconType.Constitution:
                //カード上に表示するステータス文字列が設定されてない場合のみロックアイコン表示
                if ((this.lockIcon != null)
                 && (string.IsNullOrEmpty(this.StatusMsg))) {
                    this.lockIcon.SetActive(true);
                    if (this.statusIcon.enabled) { this.statusIcon.enabled = false; }
                }
                break;
            case LockIconType.Unit:
                this.statusMsg.transform.localPosition = Vector3.zero;
                this.statusIcon.enabled = false;
                this.statusBar.fillCenter = true;
                if (this.lockIcon != null) { this.lockIcon.SetActive(false); }
                break;
            }
            break;
        }
        this.statusBar.color = statfocolor;

        // The condition bar is shown only when something in it is visible, and the lock icon is
        // then hidden, so the two never appear together. Example: Locked with Constitution, a lock
        // icon assigned and no message disables both the message and the icon, so isActive is
        // false and the lock icon set above stays visible.
        bool isActive = this.statusMsg.enabled || this.statusIcon.enabled;
        this.condition.SetActive(isActive);
        if (isActive && (this.lockIcon != null)) { this.lockIcon.SetActive(false); }
    }

    /// <summary>
    /// Records the flag and, when a frame is assigned, shows the frame only while the card is not
    /// hidden.
    /// </summary>
    public void SetHide(bool isHide) {
        this.isHide = isHide;
        if (this.frame != null) { this.frame.SetActive(!isHide); }
    }
    /// <summary>
    /// Turning selectability off disables the collider, so collider-based NGUI touches stop
    /// reaching this card.
    /// </summary>
    public void SetSelectable(bool isSelectable) {
        this.isSelectable = isSelectable;
        if (this.collider != null) { this.collider.enabled = isSelectable; }
    }
    public void SetStatus(bool isHide, bool isSelectable) {
        this.SetHide(isHide);
        this.SetSelectable(isSelectable);
    }

    /// <summary>
    /// A negative count hides the box. Zero shows a red 0, and any positive count shows in white,
    /// so 3 gives a white 3. Nothing happens unless both the box root and its label are assigned.
    /// </summary>
    public void DispBoxRemain(int remain) {
        if ((this.boxRoot != null) && (this.boxRemain != null)) {
            if (remain < 0) { this.boxRoot.SetActive(false); } 
            else {
                this.boxRoot.SetActive(true);
                this.boxRemain.color = (0 < remain) ? Color.white : Color.red;
                this.boxRemain.text = remain.ToString();
            }
        }
    }

    ////////////////////////////////////////////////////////////
    /// 複製処理

    public virtual void Duplicate(CardView srcCard) {
        //スーパークラスのプロパティ複製
        this.CardId = srcCard.CardId;
        // Only the id, picture texture, status and message are copied; the hide and selectable
        // flags, the lock-icon mode and the box count stay as they are on this card.
        this.Picture.mainTexture = srcCard.Picture.mainTexture;
        this.StatusIcon = srcCard.StatusIcon;
        this.StatusMsg = srcCard.StatusMsg;
        // Relayout is needed because setting StatusIcon and StatusMsg alone does not redraw the
        // bar.
        this.LayoutCondition();
    }

    ////////////////////////////////////////////////////////////
    /// 選択状態

    public void Selected() {
        // Alpha is zeroed before activation so the highlight fades in from transparent. The
        // ping-pong tween then keeps pulsing between 0 and 0.75 in 0.4 second legs until Released
        // deactivates the selector.
        this.selector.GetComponent<UISprite>().alpha = 0.0f;
        this.selector.SetActive(true);
        TweenAlpha tween = TweenAlpha.Begin(this.selector, 0.4f, 0.75f);
        tween.style = UITweener.Style.PingPong;
    }
    public void Released() {
        this.selector.SetActive(false);
    }
}

/*
 * A card view that adds an HP value mirrored into a label, a drag flag shown by a filter overlay,
 * and an unavailable marker. Duplicate copies the base card state and then the MS-only fields
 * PosMask and HP.
 */
using UnityEngine;

public class MSCardView : MSCardBaseView, CardView.IDraggable {
    [SerializeField] private UILabel dispHP;
    [SerializeField] private GameObject filter;
    [SerializeField] private GameObject markerUnavailable;

    public int PosMask { get; set; }
    int hp = 0;
    public int HP {
        get { return hp; }
        set {
            hp = value;
            // The value is stored even when there is no label, so HP stays readable on views
            // without one.
            if (dispHP != null) {
                dispHP.text = hp.ToString();
            }
        }
    }

    private bool isDraggable = true;
    public bool IsDraggable {
        get { return this.isDraggable; }
        set {
            this.isDraggable = value;
            // The filter overlay is visible exactly while the card cannot be dragged.
            this.filter.SetActive(!value);
        }
    }

    protected override void Awake() {
        base.Awake();
        // 内部変数を変えずにdispの表示だけ更新
        var old = HP;
        HP = old;
    }

    public void SetHPColor(Color color){
        dispHP.color = color;
    }
    /// <summary>
    /// This override accepts any CardView. PosMask and HP are copied only when the source really is
    /// an MSCardView; otherwise only the base state is copied.
    /// </summary>
    public override void Duplicate(CardView srcCard) {
        base.Duplicate(srcCard);
        var srcMSCardView = srcCard as MSCardView;
        if (srcMSCardView != null) {
            DuplicateSelf(srcMSCardView);
        }
    }

    /// <summary>
    /// This overload is chosen at compile time when the argument's static type is MSCardView, and
    /// it always copies both the base state and the MS fields.
    /// </summary>
    public void Duplicate(MSCardView srcCard) {
        base.Duplicate(srcCard);
        DuplicateSelf(srcCard);
    }

    public void SetUnavailable(bool tf) {
        markerUnavailable.SetActive(tf);
    }

    private void DuplicateSelf(MSCardView srcCard) {
        PosMask = srcCard.PosMask;
        HP = srcCard.HP;
    }
}

/*
 * Extends CardView with an MS picture, level and gauge. Setters push values to their label or
 * slider when one is assigned, and Awake re-applies the stored values. Duplicate copies these
 * extras after the base copy, but only when the source is also a PilotCardBaseView.
 */
using UnityEngine;

public class PilotCardBaseView : CardView {
    [SerializeField]
    private UITexture ms;
    [SerializeField]
    private UILabel dispLv;
    [SerializeField]
    private UISlider dispGauge;
    [SerializeField]
    private UISprite dispGaugeFore;

    private int lv = 0;
    private float gauge = 0.0f;

    public int Lv {
        get { return this.lv; }
        set { this.lv = value; if (this.dispLv != null) { this.dispLv.text = this.lv.ToString(); } }
    }
    public float Gauge {
        get { return this.gauge; }
        set { this.gauge = value; if (this.dispGauge != null) { this.dispGauge.sliderValue = this.gauge; } }
    }
    public UISprite GaugeFore { get { return this.dispGaugeFore; } }
    public UITexture MSPicture {
        get { return this.ms; }
    }

    protected override void Awake() {
        base.Awake();
        // Refreshes the widgets from the stored values, which are 0 unless set before Awake.
        this.Lv = this.lv;
        this.Gauge = this.gauge;
    }

    public override void Duplicate(CardView srcCard) {
        base.Duplicate(srcCard);

        //サブクラスは複製元もサブクラス型だった場合にのみ、追加要素を複製する
        PilotCardBaseView card = srcCard as PilotCardBaseView;
        if (card != null) { this.DuplicateSelf(card); }
    }
    /// <summary>
    /// This overload is chosen when the argument's static type is PilotCardBaseView; it does the
    /// same copy as the override, with no type test.
    /// </summary>
    public void Duplicate(PilotCardBaseView srcCard) {
        base.Duplicate(srcCard);
        this.DuplicateSelf(srcCard);
    }
    private void DuplicateSelf(PilotCardBaseView srcCard) {
        this.MSPicture.mainTexture = srcCard.MSPicture.mainTexture;
        this.Lv = srcCard.Lv;
        this.Gauge = srcCard.Gauge;
    }
}

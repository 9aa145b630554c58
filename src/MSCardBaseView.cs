/*
 * Extends CardView with a pilot picture, cost, level and gauge. Each setter stores its value and
 * pushes it to the assigned label or slider, and Awake re-applies the stored values so the widgets
 * start in step. Duplicate copies these extras after the base copy, but only when the source is
 * also an MSCardBaseView.
 */
using UnityEngine;

public class MSCardBaseView : CardView {
    [SerializeField]
    private UITexture pilot;
    [SerializeField]
    private UILabel dispCost;
    [SerializeField]
    private UILabel dispLv;
    [SerializeField]
    private UISlider dispGauge;
    [SerializeField]
    private UISprite dispGaugeFore;

    private int cost = 0;
    private int lv = 0;
    private float gauge = 0.0f;

    public int Cost {
        get { return this.cost; }
        set { this.cost = value; if (this.dispCost != null) { this.dispCost.text = this.cost.ToString(); } }
    }
    public int Lv {
        get { return this.lv; }
        set { this.lv = value; if (this.dispLv != null) { this.dispLv.text = this.lv.ToString(); } }
    }
    public float Gauge {
        get { return this.gauge; }
        set { this.gauge = value; if (this.dispGauge != null) { this.dispGauge.sliderValue = this.gauge; } }
    }
    public UISprite GaugeFore { get { return this.dispGaugeFore; } }
    public UITexture PilotPicture {
        get { return this.pilot; }
    }

    protected override void Awake() {
        base.Awake();
        // Running the setters on the stored values makes the labels show 0 and the gauge sit at 0
        // unless they were set before Awake.
        this.Cost = this.cost;
        this.Lv = this.lv;
        this.Gauge = this.gauge;
    }

    public override void Duplicate(CardView srcCard) {
        base.Duplicate(srcCard);

        //サブクラスは複製元もサブクラス型だった場合にのみ、追加要素を複製する
        MSCardBaseView card = srcCard as MSCardBaseView;
        if (card != null) { this.DuplicateSelf(card); }
    }
    /// <summary>
    /// This overload is chosen over the override when the argument's static type is MSCardBaseView;
    /// it does the same copy without the type test.
    /// </summary>
    public void Duplicate(MSCardBaseView srcCard) {
        base.Duplicate(srcCard);
        this.DuplicateSelf(srcCard);
    }
    private void DuplicateSelf(MSCardBaseView srcCard) {
        this.PilotPicture.mainTexture = srcCard.PilotPicture.mainTexture;
        this.Cost = srcCard.Cost;
        this.Lv = srcCard.Lv;
        this.Gauge = srcCard.Gauge;
    }
}

/*
 * Animates a result screen in which a bar grows toward the player's total, rank icons fire as the
 * bar passes them, and five point labels plus a total count up in step with the bar. Initialize
 * sets the targets and freezes the bar at its first frame. OnCheckPointAnimationEvent then pauses
 * this object's own animation, starts the bar and arms the counters. Update reads the bar's x
 * scale each frame as progress; when it reaches the total, it stops the bar and resumes the own
 * animation and the digit tweens. A first skip click jumps to the end state, and a later one fades
 * out and calls the close callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActionEarnPointEffect : MonoBehaviour
{
  public UILabel m_StagePointLabel;
  public UILabel m_TimeBonusLabel;
  public UILabel m_KillBonusLabel;
  public UILabel m_ComboBonusLabel;
  public UILabel m_CostBonusLabel;
  public UILabel m_TotalPointLabel;
  public UILabel[] m_EarnCardNumLabelArray;
  public UISprite m_EarnCardNum10;
  public UISprite m_EarnCardNum01;
  public ActionEarnPointEffect.RankInfo[] m_RankInfoArray;
  public Transform m_BarTransform;
  public Animation m_BarAnimation;
  public TweenColor m_Number10TweenColor;
  public TweenColor m_Number01TweenColor;
  public TweenColor m_GetStringTweenColor;
  public GameObject m_BottomRoot;
  private List<ActionEarnPointEffect.IconAnimation> m_IconAnimationList = new List<ActionEarnPointEffect.IconAnimation>();
  /// <summary>
  /// Starts below zero so that on the first frame a zero threshold, or a rank at ratio zero, still
  /// counts as crossed.
  /// </summary>
  private float m_Ratio = -0.1f;
  private float m_EndRatioStagePoint = 1f;
  private float m_EndRatioTimeBonus = 1f;
  private float m_EndRatioKillBonus = 1f;
  private float m_EndRatioComboBonus = 1f;
  private float m_EndRatioCostBonus = 1f;
  private Action m_ClosedAction;
  private bool m_Finish;
  private bool m_Skip;
  private bool m_Stop;
  /// <summary>
  /// m_OldRatio and m_NewRatio hold the bar progress of the previous and current frame; an icon
  /// fires when its threshold lies in the range from old (exclusive) to new (inclusive).
  /// </summary>
  private float m_OldRatio;
  private float m_NewRatio;
  /// <summary>
  /// The total divided by the highest rank point; the bar stops at this value.
  /// </summary>
  private float m_Threshold;
  private int m_StagePoint;
  private int m_TimeBonus;
  private int m_KillBonus;
  private int m_ComboBonus;
  private int m_CostBonus;
  private int m_TotalPoint;
  private ActionEarnPointEffect.Calculator m_CalculatorStagePoint;
  private ActionEarnPointEffect.Calculator m_CalculatorTimeBonus;
  private ActionEarnPointEffect.Calculator m_CalculatorKillBonus;
  private ActionEarnPointEffect.Calculator m_CalculatorComboBonus;
  private ActionEarnPointEffect.Calculator m_CalculatorCostBonus;
  private ActionEarnPointEffect.Calculator m_CalculatorTotalPoint;
  /// <summary>
  /// Begin and end ratios split the count into back-to-back slices of the total, one per bonus, so
  /// each label counts only while the bar is inside its own slice.
  /// </summary>
  private float m_BeginRatioStagePoint;
  private float m_BeginRatioTimeBonus;
  private float m_BeginRatioKillBonus;
  private float m_BeginRatioComboBonus;
  private float m_BeginRatioCostBonus;

  private void Awake()
  {
    // Rank particles stay hidden until Update sees the bar pass their rank.
    Array.ForEach<ActionEarnPointEffect.RankInfo>(this.m_RankInfoArray, (Action<ActionEarnPointEffect.RankInfo>) (t => t.ParticleSystem.SetActive(false)));
  }

  private void Update()
  {
    if (!this.m_Stop)
    {
      this.m_OldRatio = this.m_Ratio;
      // The bar animation drives this scale, so the scale is read as the current progress in units
      // of the highest rank point.
      this.m_NewRatio = this.m_BarTransform.localScale.x;
      // Crossing the threshold during this frame snaps progress to exactly the threshold, so the
      // counters land on their final values. It also hands over from the bar to the own animation
      // and the tweens, and m_Stop keeps this from happening twice.
      if ((double) this.m_OldRatio < (double) this.m_Threshold && (double) this.m_Threshold <= (double) this.m_NewRatio)
      {
        this.m_NewRatio = this.m_Ratio = this.m_Threshold;
        this.m_BarAnimation.Stop();
        this.animation.Play();
        this.m_Number10TweenColor.Play(true);
        this.m_Number01TweenColor.Play(true);
        this.m_GetStringTweenColor.Play(true);
        this.m_Stop = true;
      }
      else
        this.m_Ratio = this.m_NewRatio;
    }
    // The Played flag keeps each icon from firing twice, because after the bar stops, the last
    // frame's old and new values stay in place.
    this.m_IconAnimationList.ForEach((Action<ActionEarnPointEffect.IconAnimation>) (t =>
    {
      if (t.Played || (double) this.m_OldRatio >= (double) t.Threshold || (double) t.Threshold > (double) this.m_NewRatio)
        return;
      t.Animation.Play();
      t.ParticleSystem.SetActive(true);
      t.Played = true;
    }));
    // Rescaled so 1 means the bar has reached the total; a zero threshold counts as already
    // reached.
    float ratio = (double) this.m_Threshold > 0.0 ? this.m_Ratio / this.m_Threshold : 1f;
    this.calculate(this.m_StagePointLabel, this.m_CalculatorStagePoint, ratio, this.m_BeginRatioStagePoint, this.m_EndRatioStagePoint, (Action) null);
    this.calculate(this.m_TimeBonusLabel, this.m_CalculatorTimeBonus, ratio, this.m_BeginRatioTimeBonus, this.m_EndRatioTimeBonus, (Action) null);
    this.calculate(this.m_KillBonusLabel, this.m_CalculatorKillBonus, ratio, this.m_BeginRatioKillBonus, this.m_EndRatioKillBonus, (Action) null);
    this.calculate(this.m_ComboBonusLabel, this.m_CalculatorComboBonus, ratio, this.m_BeginRatioComboBonus, this.m_EndRatioComboBonus, (Action) null);
    // Only the cost bonus, the last slice, reports completion; that sets m_Finish, so the next
    // skip click closes the screen instead of fast-forwarding.
    this.calculate(this.m_CostBonusLabel, this.m_CalculatorCostBonus, ratio, this.m_BeginRatioCostBonus, this.m_EndRatioCostBonus, new Action(delegate
    {
      this.m_Finish = true;
    }));
    // The total counts over the whole range, so it reaches its value together with the cost bonus.
    this.calculate(this.m_TotalPointLabel, this.m_CalculatorTotalPoint, ratio, 0.0f, 1f, (Action) null);
  }

  public void Initialize(int stagePoint, int timeBonus, int killBonus, int comboBonus, int costBonus, int[] rankPointArray, int[] cardNumArray, Action closedAction)
  {
    this.m_ClosedAction = closedAction;
    // The total is capped at the last rank point, and the cost bonus absorbs the cap. For example,
    // 100+50+50+0 with a cost of 80 and a cap of 250 gives a total of 250 and a cost bonus of 50.
    this.m_TotalPoint = System.Math.Min(stagePoint + timeBonus + killBonus + comboBonus + costBonus, rankPointArray[rankPointArray.Length - 1]);
    this.m_StagePoint = stagePoint;
    this.m_TimeBonus = timeBonus;
    this.m_KillBonus = killBonus;
    this.m_ComboBonus = comboBonus;
    this.m_CostBonus = this.m_TotalPoint - (stagePoint + timeBonus + killBonus + comboBonus);
    // With a zero or negative total, the ratios keep their defaults of begin 0 and end 1. Example:
    // stage 100, time 50, kill 50, no combo or cost gives a total of 200; stage then counts over
    // 0–0.5, time over 0.5–0.75 and kill over 0.75–1.
    if (this.m_TotalPoint > 0)
    {
      this.m_BeginRatioStagePoint = 0.0f;
      this.m_BeginRatioTimeBonus = (float) this.m_StagePoint / (float) this.m_TotalPoint;
      this.m_BeginRatioKillBonus = (float) (this.m_StagePoint + this.m_TimeBonus) / (float) this.m_TotalPoint;
      this.m_BeginRatioComboBonus = (float) (this.m_StagePoint + this.m_TimeBonus + this.m_KillBonus) / (float) this.m_TotalPoint;
      this.m_BeginRatioCostBonus = (float) (this.m_StagePoint + this.m_TimeBonus + this.m_KillBonus + this.m_ComboBonus) / (float) this.m_TotalPoint;
      this.m_EndRatioStagePoint = (float) this.m_StagePoint / (float) this.m_TotalPoint;
      this.m_EndRatioTimeBonus = (float) (this.m_StagePoint + this.m_TimeBonus) / (float) this.m_TotalPoint;
      this.m_EndRatioKillBonus = (float) (this.m_StagePoint + this.m_TimeBonus + this.m_KillBonus) / (float) this.m_TotalPoint;
      this.m_EndRatioComboBonus = (float) (this.m_StagePoint + this.m_TimeBonus + this.m_KillBonus + this.m_ComboBonus) / (float) this.m_TotalPoint;
      this.m_EndRatioCostBonus = (float) (this.m_StagePoint + this.m_TimeBonus + this.m_KillBonus + this.m_ComboBonus + this.m_CostBonus) / (float) this.m_TotalPoint;
    }
    this.m_CalculatorStagePoint = new ActionEarnPointEffect.Calculator(0, this.m_StagePoint);
    this.m_CalculatorTimeBonus = new ActionEarnPointEffect.Calculator(0, this.m_TimeBonus);
    this.m_CalculatorKillBonus = new ActionEarnPointEffect.Calculator(0, this.m_KillBonus);
    this.m_CalculatorComboBonus = new ActionEarnPointEffect.Calculator(0, this.m_ComboBonus);
    this.m_CalculatorCostBonus = new ActionEarnPointEffect.Calculator(0, this.m_CostBonus);
    this.m_CalculatorTotalPoint = new ActionEarnPointEffect.Calculator(0, this.m_TotalPoint);
    // Rank bars are sized relative to the highest rank point, reaching 703 at the top. Points 100,
    // 200 and 400 give widths 175.75, 351.5 and 703, and each icon is placed at the end of its
    // bar.
    int maxPoint = rankPointArray[rankPointArray.Length - 1];
    int totalPoint = this.m_TotalPoint;
    int rankIndex = 0;
    // Only as many ranks as both arrays cover are laid out and watched.
    int rankCount = System.Math.Min(rankPointArray.Length, this.m_RankInfoArray.Length);
    while (rankIndex < rankCount)
    {
      int rankPoint = rankPointArray[rankIndex];
      ActionEarnPointEffect.RankInfo rankInfo = this.m_RankInfoArray[rankIndex];
      float rankRatio = (float) rankPoint / (float) maxPoint;
      float width = 703f * rankRatio;
      rankInfo.BarTransform.localScale = new Vector3(width, 1f, 1f);
      rankInfo.IconTransform.localPosition = new Vector3(width, 0.0f, 0.0f);
      this.m_IconAnimationList.Add(new ActionEarnPointEffect.IconAnimation(rankRatio, rankInfo.IconAnimation, rankInfo.ParticleSystem));
      rankIndex = rankIndex + 1;
    }
    this.m_Threshold = (float) totalPoint / (float) maxPoint;
    int index = 0;
    int length = System.Math.Min(this.m_EarnCardNumLabelArray.Length, cardNumArray.Length);
    while (index < length)
    {
      this.m_EarnCardNumLabelArray[index].text = cardNumArray[index].ToString();
      ++index;
    }
    // Playing, sampling at time zero and stopping leaves the bar in its first-frame pose without
    // running it; it starts moving in OnCheckPointAnimationEvent.
    AnimationState animationState = this.m_BarAnimation[this.m_BarAnimation.clip.name];
    animationState.time = 0.0f;
    this.m_BarAnimation.Play();
    this.m_BarAnimation.Sample();
    this.m_BarAnimation.Stop();
    // Rank starts at the last index and drops once for each rank point above the total. Points
    // 100, 200 and 300 with a total of 250 give rank 1; a total of 50 gives -1, which means no
    // cards.
    int rank = rankPointArray.Length - 1;
    Array.ForEach<int>(rankPointArray, (Action<int>) (t =>
    {
      if (this.m_TotalPoint >= t)
        return;
      --rank;
    }));
    // The rank is clamped to the card array, and the card count is split into digits: 12 shows 1
    // and 2, while 7 hides the tens sprite.
    int cardNum = rank >= 0 ? cardNumArray[Mathf.Min(rank, cardNumArray.Length - 1)] : 0;
    int digit10 = cardNum / 10 % 10;
    int digit01 = cardNum % 10;
    if (digit10 > 0)
      this.m_EarnCardNum10.spriteName = string.Format("spr_label_get_{0:00}", (object) digit10);
    else
      this.m_EarnCardNum10.gameObject.SetActive(false);
    this.m_EarnCardNum01.spriteName = string.Format("spr_label_get_{0:00}", (object) digit01);
    // The card section is shown only when at least one card is earned.
    this.m_BottomRoot.SetActive(cardNum > 0);
    // The digit tweens are reset and held until the bar reaches the total or the player skips.
    this.m_Number10TweenColor.Reset();
    this.m_Number10TweenColor.enabled = false;
    this.m_Number01TweenColor.Reset();
    this.m_Number01TweenColor.enabled = false;
    this.m_GetStringTweenColor.Reset();
    this.m_GetStringTweenColor.enabled = false;
  }

  public void OnClickAnimationSkip(GameObject go)
  {
    // Once counting has finished, a click unsubscribes this handler, blocks input, fades the
    // screen over one second and calls closed by name at the end.
    if (this.m_Finish)
    {
      UIEventListener component = go.GetComponent<UIEventListener>();
      component.onClick -= new UIEventListener.VoidDelegate(this.OnClickAnimationSkip);
      SystemFunction.DisableEvents(this.gameObject);
      TweenAlpha tweenAlpha = TweenAlpha.Begin(this.gameObject, 1f, 0.0f);
      tweenAlpha.eventReceiver = this.gameObject;
      tweenAlpha.callWhenFinished = "closed";
    }
    else
    {
      // Before that point, the click jumps straight to the end: the own animation goes to its last
      // frame, the bar to the threshold and every label to its final value. m_Skip stops a later
      // checkpoint event from restarting the bar, and the next Update sees the bar at the
      // threshold and fires any icons it jumped past.
      this.m_Finish = true;
      this.m_Skip = true;
      AnimationState animationState = this.animation[this.animation.clip.name];
      animationState.time = animationState.length;
      this.animation.Sample();
      Vector3 localScale = this.m_BarTransform.localScale;
      localScale.x = this.m_Threshold;
      this.m_BarTransform.localScale = localScale;
      this.calculate1(this.m_StagePointLabel, this.m_CalculatorStagePoint);
      this.calculate1(this.m_TimeBonusLabel, this.m_CalculatorTimeBonus);
      this.calculate1(this.m_KillBonusLabel, this.m_CalculatorKillBonus);
      this.calculate1(this.m_ComboBonusLabel, this.m_CalculatorComboBonus);
      this.calculate1(this.m_CostBonusLabel, this.m_CalculatorCostBonus);
      this.calculate1(this.m_TotalPointLabel, this.m_CalculatorTotalPoint);
      this.m_Number10TweenColor.Play(true);
      this.m_Number01TweenColor.Play(true);
      this.m_GetStringTweenColor.Play(true);
    }
  }

  public void OnCheckPointAnimationEvent()
  {
    // Acts only once and never after a skip. Stop rewinds the own animation, so its time is saved
    // and restored for when Update plays it again at the threshold.
    if (this.m_Skip)
      return;
    this.m_Skip = true;
    AnimationState animationState = this.animation[this.animation.clip.name];
    float time = animationState.time;
    this.animation.Stop();
    animationState.time = time;
    this.m_BarAnimation.Play();
    // The counters are armed here; until then, Calculator.Update keeps returning its last value,
    // which starts at zero.
    this.play(this.m_CalculatorStagePoint);
    this.play(this.m_CalculatorTimeBonus);
    this.play(this.m_CalculatorKillBonus);
    this.play(this.m_CalculatorComboBonus);
    this.play(this.m_CalculatorCostBonus);
    this.play(this.m_CalculatorTotalPoint);
  }

  private void play(ActionEarnPointEffect.Calculator calculator)
  {
    if (calculator == null)
      return;
    calculator.Play = true;
  }

  private void calculate1(UILabel label, ActionEarnPointEffect.Calculator calculator)
  {
    this.play(calculator);
    // A ratio of 1 over the full range puts the counter on its maximum at once.
    this.calculate(label, calculator, 1f, 0.0f, 1f, (Action) null);
  }

  private void calculate(UILabel label, ActionEarnPointEffect.Calculator calculator, float ratio, float begin, float end, Action finishedAction)
  {
    if (calculator == null)
      return;
    int point = 0;
    float localRatio;
    // Maps overall progress into this label's slice: with begin 0.5, end 0.75 and a ratio of
    // 0.625, the local ratio is 0.5, so a 50-point bonus shows 25.
    if ((double) ratio <= (double) begin)
      localRatio = 0.0f;
    else if ((double) end <= (double) ratio)
      localRatio = 1f;
    else
      localRatio = (ratio - begin) / (end - begin);
    calculator.Update(ref point, localRatio, finishedAction);
    label.text = point.ToString();
  }

  private void closed()
  {
    if (this.m_ClosedAction == null)
      return;
    this.m_ClosedAction();
  }

  /// <summary>
  /// Inspector references for one rank marker; element i pairs with rankPointArray[i].
  /// </summary>
  [Serializable]
  public class RankInfo
  {
    public Transform BarTransform;
    public Transform IconTransform;
    public Animation IconAnimation;
    public GameObject ParticleSystem;
  }

  /// <summary>
  /// Tracks one rank icon: its position as a ratio of the highest rank point and whether it has
  /// already fired.
  /// </summary>
  private class IconAnimation
  {
    public bool Played;
    public float Threshold;
    public Animation Animation;
    public GameObject ParticleSystem;

    public IconAnimation(float threshold, Animation animation, GameObject particleSystem)
    {
      this.Threshold = threshold;
      this.Animation = animation;
      this.ParticleSystem = particleSystem;
    }
  }

  private class Calculator
  {
    /// <summary>
    /// Counts an integer from m_PointMin to m_PointMax as the ratio goes from 0 to 1, but only
    /// while Play is set.
    /// </summary>
    private int m_PointMin;
    private int m_PointMax;
    private int m_PointLast;

    public bool Play { get; set; }

    public Calculator(int pointMin, int pointMax)
    {
      this.Play = false;
      this.m_PointMin = pointMin;
      this.m_PointMax = pointMax;
    }

    /// <summary>
    /// The value is truncated, so the finish action fires only at a full ratio: 0.99 of 200 gives
    /// 198. Reaching the maximum clears Play, so the action runs once per arming, and after that
    /// the returned value stays put.
    /// </summary>
    public void Update(ref int point, float ratio, Action finishedAction)
    {
      if (this.Play)
      {
        ratio = Mathf.Clamp01(ratio);
        if ((double) ratio < 0.0)
          this.m_PointLast = this.m_PointMin;
        else if ((double) ratio > 1.0)
          this.m_PointLast = this.m_PointMax;
        else
          this.m_PointLast = (int) ((float) this.m_PointMin + ratio * (float) (this.m_PointMax - this.m_PointMin));
        if (this.m_PointLast >= this.m_PointMax)
        {
          if (finishedAction != null)
            finishedAction();
          this.Play = false;
        }
      }
      point = this.m_PointLast;
    }
  }
}

/*
 * Shows a description and four scrolling digit wheels for a four-digit code, ordered from
 * thousands to units. Initialize fills each wheel and scrolls it to a starting digit. Update
 * recenters any wheel that has nothing centred. GetPassword reads the centred label of each wheel
 * back into one number.
 */
using System;
using UnityEngine;

public class ActionKeyInputView : MonoBehaviour
{
  public const int MaxValue = 9;
  public const int MinValue = 1;
  public UILabel m_Description;
  public UICenterOnChild m_Password1000;
  public UICenterOnChild m_Password0100;
  public UICenterOnChild m_Password0010;
  public UICenterOnChild m_Password0001;
  public NGUIScrollPanel m_ScrollPanel1000;
  public NGUIScrollPanel m_ScrollPanel0100;
  public NGUIScrollPanel m_ScrollPanel0010;
  public NGUIScrollPanel m_ScrollPanel0001;

  private void Update()
  {
    this.updateCenterOnChild(this.m_Password1000);
    this.updateCenterOnChild(this.m_Password0100);
    this.updateCenterOnChild(this.m_Password0010);
    this.updateCenterOnChild(this.m_Password0001);
  }

  public void Initialize(int firstValue, string description)
  {
    this.m_Description.text = description;
    // 1234 splits into 1, 2, 3 and 4; digits beyond four places are dropped.
    this.setScrollList(this.m_ScrollPanel1000, firstValue / 1000 % 10);
    this.setScrollList(this.m_ScrollPanel0100, firstValue / 100 % 10);
    this.setScrollList(this.m_ScrollPanel0010, firstValue / 10 % 10);
    this.setScrollList(this.m_ScrollPanel0001, firstValue / 1 % 10);
  }

  /// <summary>
  /// A wheel with no centred child, or with a label that is not a number, counts as 0.
  /// </summary>
  public int GetPassword()
  {
    return this.getNumber(this.m_Password1000) * 1000 + this.getNumber(this.m_Password0100) * 100 + this.getNumber(this.m_Password0010) * 10 + this.getNumber(this.m_Password0001) * 1;
  }

  private void setScrollList(NGUIScrollPanel scrollPanel, int value)
  {
    if (!((UnityEngine.Object) scrollPanel != (UnityEngine.Object) null))
      return;
    int count = 9;
    // Each wheel has nine entries, labelled 9 minus the entry index, so index 0 shows 9 and index
    // 8 shows 1. The start index is 9 minus the digit, clamped to 0–8: digit 3 starts at index 6
    // (label 3), and digit 0 clamps to index 8 (label 1).
    scrollPanel.ReplaceDelegate = (Action<int, int, GameObject>) ((src, dst, go) => go.GetComponentInChildren<UILabel>().text = (count - dst).ToString());
    scrollPanel.StartLoad(count, Mathf.Clamp(count - value, 0, count - 1));
  }

  private void updateCenterOnChild(UICenterOnChild centerOnChild)
  {
    if (!((UnityEngine.Object) centerOnChild != (UnityEngine.Object) null) || !((UnityEngine.Object) centerOnChild.centeredObject == (UnityEngine.Object) null))
      return;
    centerOnChild.Recenter();
  }

  private int getNumber(UICenterOnChild centerOnChild)
  {
    if ((UnityEngine.Object) centerOnChild != (UnityEngine.Object) null && (UnityEngine.Object) centerOnChild.centeredObject != (UnityEngine.Object) null)
      return this.getNumber(centerOnChild.centeredObject.GetComponentInChildren<UILabel>().text);
    return 0;
  }

  private int getNumber(string text)
  {
    int result;
    if (int.TryParse(text, out result))
      return result;
    return 0;
  }
}

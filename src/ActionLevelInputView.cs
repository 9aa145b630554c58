/*
 * Follows the same pattern as the four-digit view, but with one wheel of 50 entries for a value
 * from 1 to 50. Update recenters the wheel when nothing is centred. GetPassword parses the centred
 * label and gives 0 when nothing is centred or the label is not a number.
 */
using System;
using UnityEngine;

public class ActionLevelInputView : MonoBehaviour
{
  private const int MaxValue = 50;
  private const int MinValue = 1;
  public UILabel m_Description;
  public UICenterOnChild m_Password;
  public NGUIScrollPanel m_ScrollPanel;

  private void Update()
  {
    this.updateCenterOnChild(this.m_Password);
  }

  public void Initialize(int firstValue, string description)
  {
    this.m_Description.text = description;
    this.setScrollList(this.m_ScrollPanel, firstValue);
  }

  public int GetPassword()
  {
    return this.getNumber(this.m_Password);
  }

  private void setScrollList(NGUIScrollPanel scrollPanel, int value)
  {
    if (!((UnityEngine.Object) scrollPanel != (UnityEngine.Object) null))
      return;
    int count = 50;
    // Entries are labelled 50 minus their index, and the start index is 50 minus the value,
    // clamped to 0–49. So 7 starts at index 43 (label 7), values of 0 or below start on label 1,
    // and values above 50 start on label 50.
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

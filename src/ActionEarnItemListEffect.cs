/*
 * Lays out one reward icon per earned item under this object, then fades the whole group out and
 * hands control back through a callback. Initialize must run first: it stores the close callback
 * and spawns the icons. A skip click then starts a one-second alpha fade, and when the fade
 * finishes it calls closed, which invokes that callback.
 */
using System;
using UnityEngine;

public class ActionEarnItemListEffect : MonoBehaviour
{
  public GameObject m_PrfbGreen;
  public GameObject m_PrfbYellow;
  public Vector2 m_GridArea = new Vector2(600f, 150f);
  private const int ITEM_NUM_X = 5;
  private const int ITEM_NUM_Y = 2;
  private Action m_ClosedAction;
  private bool m_Finish;
  private bool m_Skip;

  public void Initialize(SSvActItemData[] itemArray, Action closedAction)
  {
    this.m_ClosedAction = closedAction;
    int length = itemArray.Length;
    int serialNumber = 0;
    Vector3 position;
    position = Vector3.zero;
    for (int index = 0; index < itemArray.Length; ++index)
    {
      Debug.Log((object) string.Concat(new object[6]
      {
        (object) "__rank:",
        (object) itemArray[index].rank,
        (object) "  type:",
        (object) itemArray[index].type,
        (object) "  id:",
        (object) itemArray[index].id
      }));
      // Items of rank 3 use the yellow prefab; every other rank uses the green one.
      GameObject prefab = itemArray[index].rank != 3 ? this.m_PrfbGreen : this.m_PrfbYellow;
      // Instances are named after the prefab plus a two-digit counter, so the third becomes
      // name_02.
      GameObject instantiate = SystemFunction.Instantiate((UnityEngine.Object) prefab, this.transform, prefab.name + "_" + (serialNumber++).ToString("00"));
      if ((UnityEngine.Object) instantiate != (UnityEngine.Object) null)
      {
        ActionEarnItem component = instantiate.GetComponent<ActionEarnItem>();
        if ((UnityEngine.Object) component != (UnityEngine.Object) null)
          component.SetRewardIcon(itemArray[index].type, itemArray[index].id);
        // More than five items go on a grid of five columns; five or fewer form a single centred
        // row.
        if (length > 5)
        {
          // Columns sit a quarter of the grid width apart, starting at the left edge: with a width
          // of 600, index 0 lands at -300 and index 4 at 300. With a height of 150, row 0 sits at
          // +75 and row 1 at -75.
          position.x = (float) ((double) this.m_GridArea.x / 4.0 * (double) (index % 5) - (double) this.m_GridArea.x / 2.0);
          position.y = (float) ((double) this.m_GridArea.y / 2.0 - (double) this.m_GridArea.y / 1.0 * (double) Mathf.Floor((float) (index / 5)));
        }
        else
        {
          // The single row is centred on zero: three items with a width of 600 land at -150, 0 and
          // 150.
          position.x = (float) ((double) this.m_GridArea.x / 4.0 * (double) index - (double) this.m_GridArea.x / 4.0 * (double) (length - 1) / 2.0);
          position.y = 0.0f;
        }
        position.z = 0.0f;
        instantiate.transform.localPosition = position;
      }
    }
  }

  public void OnClickAnimationSkip(GameObject go)
  {
    Debug.Log((object) ("OnClickAnimationSkip:" + (object) go + "  skip:" + (object) this.m_Skip + "  finish:" + (object) this.m_Finish));
    UIEventListener component = go.GetComponent<UIEventListener>();
    // Unsubscribing first keeps a second click from starting another fade.
    component.onClick -= new UIEventListener.VoidDelegate(this.OnClickAnimationSkip);
    SystemFunction.DisableEvents(this.gameObject);
    TweenAlpha tweenAlpha = TweenAlpha.Begin(this.gameObject, 1f, 0.0f);
    tweenAlpha.eventReceiver = this.gameObject;
    // When the fade ends, the tween calls closed by name on this object, so that method has to
    // keep its name.
    tweenAlpha.callWhenFinished = "closed";
    this.m_Finish = true;
    this.m_Skip = true;
  }

  public void OnCheckPointAnimationEvent()
  {
    Debug.Log((object) ("__skip:" + (object) this.m_Skip));
    if (this.m_Skip)
      return;
    this.m_Skip = true;
  }

  private void closed()
  {
    if (this.m_ClosedAction == null)
      return;
    this.m_ClosedAction();
  }
}

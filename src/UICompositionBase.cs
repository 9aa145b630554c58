/*
 * Lays out a list of parts in a single row or column. AddParts parents each part under this
 * object, and ClearParts detaches or destroys them. Reposition runs at Start, or in the next
 * Update after repositionNow is set. It sums part sizes into allSize, can resize the BoxCollider
 * to that size, then places the parts one after another from a corner chosen by pivot. Each part's
 * size and centre offset come from its m_Size and m_Center.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 配置基底
/// </summary>
public class UICompositionBase : MonoBehaviour
{
  public enum Arrangement {
    Horizontal,
    Vertical,
  }
  public enum Pivot {
    TopLeft,
    Top,
    TopRight,
    Left,
    Center,
    Right,
    BottomLeft,
    Bottom,
    BottomRight,
  }

  /// <summary>
  /// Total part extent plus marginSize, written by Reposition.
  /// </summary>
  public Vector2 allSize { get; set; }
  public Arrangement arrangement;
  public UICompositionBase.Pivot pivot = Pivot.Center;
  public Vector2 marginSize = new Vector2();
  public bool resizeCollider = true;
  /// <summary>
  /// Set true to request one Reposition in the next Update, which resets the flag to false.
  /// </summary>
  public bool repositionNow = false;

  private BoxCollider _collider;

  /// <summary>
  /// Order of this list is the layout order, left to right or top to bottom.
  /// </summary>
  private List<UICompositionParts> partsList = new List<UICompositionParts>();

  public BoxCollider collider {
    get {
      if(_collider == null) {
        _collider = gameObject.GetComponent<BoxCollider>();
      }
      return _collider;
    }
  }

  private void Start()
  {
    Reposition();
  }

  private void Update()
  {
    if(repositionNow) {
      repositionNow = false;
      Reposition();
    }
  }

  /// <summary>
  /// クリア
  /// </summary>
  public void ClearParts(bool destroy)
  {
    foreach(var parts in partsList) {
      if(destroy) {
        Destroy(parts.gameObject);
      } else {
        // Without destroy, parts are unparented and hidden so they can be added again later.
        parts.transform.parent = null;
        parts.gameObject.SetActive(false);
      }
    }
    partsList.Clear();
  }

  /// <summary>
  /// パーツの追加
  /// </summary>
  public void AddParts(UICompositionParts parts)
  {
    partsList.Add(parts);
    // Adding does not place the part; Reposition or repositionNow must follow.
    parts.transform.parent = transform;
    parts.gameObject.SetActive(true);
  }

  /// <summary>
  /// 再配置
  /// </summary>
  public void Reposition()
  {
    // Horizontal layout adds widths and keeps the tallest height; vertical does the reverse.
    // Horizontal parts of 100x40 and 60x50 give 160x50, and a margin of (10, 10) makes allSize
    // 170x60.
    Vector2 totalSize = Vector2.zero;
    foreach(var parts in partsList) {
      Vector2 partsSize = parts.m_Size;
      if(arrangement == Arrangement.Horizontal) {
        totalSize.x += partsSize.x;
        totalSize.y = Mathf.Max(totalSize.y, partsSize.y);
      } else if(arrangement== Arrangement.Vertical) {
        totalSize.x = Mathf.Max(totalSize.x, partsSize.x);
        totalSize.y += partsSize.y;
      }
    }
    this.allSize = totalSize + this.marginSize;

    // The collider centre is used only when resizing is on; otherwise layout starts from (0, 0).
    // Only the collider's x and y sizes change.
    Vector3 colliderCenter = Vector3.zero;
    if(this.collider != null && this.resizeCollider) {
      colliderCenter = this.collider.center;
      Vector3 totalColliderSize = this.collider.size;
      totalColliderSize.x = this.allSize.x;
      totalColliderSize.y = this.allSize.y;
      this.collider.size = totalColliderSize;
    }

    // pos becomes the content's top-left corner, placed so the pivot point of the content lands on
    // the collider centre. The margin enlarges the collider but does not enter this offset. Center
    // with 160x50 and centre (0, 0) gives (-80, 25).
    Vector2 pos = Vector2.zero;
    switch(pivot) {
      case Pivot.TopLeft:     pos = new Vector2(colliderCenter.x, colliderCenter.y); break;
      case Pivot.Top:         pos = new Vector2(-(totalSize.x / 2.0f - colliderCenter.x), colliderCenter.y); break;
      case Pivot.TopRight:    pos = new Vector2(-(totalSize.x - colliderCenter.x), colliderCenter.y); break;
      case Pivot.Left:        pos = new Vector2(colliderCenter.x, totalSize.y / 2.0f + colliderCenter.y); break;
      case Pivot.Center:      pos = new Vector2(-(totalSize.x / 2.0f - colliderCenter.x), totalSize.y / 2.0f + colliderCenter.y); break;
      case Pivot.Right:       pos = new Vector2(-(totalSize.x - colliderCenter.x), totalSize.y / 2.0f + colliderCenter.y); break;
      case Pivot.BottomLeft:  pos = new Vector2(colliderCenter.x, totalSize.y + colliderCenter.y); break;
      case Pivot.Bottom:      pos = new Vector2(-(totalSize.x / 2.0f - colliderCenter.x), totalSize.y + colliderCenter.y); break;
      case Pivot.BottomRight: pos = new Vector2(-(totalSize.x - colliderCenter.x), totalSize.y + colliderCenter.y); break;
    }

    foreach(var parts in partsList) {
      Vector2 center = parts.m_Center;
      Vector2 partsSize = parts.m_Size;

      Vector3 partsPos = parts.transform.localPosition;
      if(arrangement == Arrangement.Horizontal) {
        // Puts each part's midpoint half its width past the running edge, less its m_Center; the
        // edge then advances by its width. Continuing the example, a 100-wide part sits at -30 and
        // the next edge is 20. In a row, y ignores pos.y.
        partsPos.x = (pos.x + partsSize.x / 2.0f) - center.x;
        partsPos.y = -center.y;

        pos.x += partsSize.x;
      } else if(arrangement == Arrangement.Vertical) {
        partsPos.x = -center.x;
        // Columns grow downward: from pos.y 25, a 20-high part sits at 15 and the next edge is 5.
        // In a column, x ignores pos.x.
        partsPos.y = (pos.y - partsSize.y / 2.0f) - center.y;

        pos.y -= partsSize.y;
      }
      parts.transform.localPosition = partsPos;
      // Setting transform.parent keeps world scale, which can leave a non-unit localScale, so it
      // is reset here.
      parts.transform.localScale = Vector3.one;
    }
  }
}

/*
 * Bridges an NGUIScrollPanel to the map code. Awake hooks the panel's item-replace callback and
 * caches the panel transform. Init loads the items and counts the columns that fit on screen, and
 * from then on LateUpdate polls the panel position and passes it to every handler added with
 * SetSynchroHandler. Replace events go through HandlerOnReplaceScrollItem to the delegate set by
 * Init or the property.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestTreeMapScrollController : MonoBehaviour {
    private const int COLUMN_WIDTH = 190;

    private NGUIScrollPanel nguiScrollPanel;
    private int currentTab;

    private Transform sourceTransform;                                  //synchro元になるTrasform

    private Vector2 currentSynchroPosition;                             //現在の位置
    private Vector2 oldPosition;                                        //前回の位置

    private List<System.Action<float>> ScrollHandlerList;                   //スクロール用　デリゲート
    private List<System.Action<Vector2>> synchroHandlerList;                //シンクロ用　デリゲート

    private int numOfColumnInScreen;

    private System.Action<int, int, GameObject> onReplaceScrollItem;            //入れ替え時のデリゲート


    private bool isInit;

    #region property
    public int NumOfColumnInScreen {
        get { return this.numOfColumnInScreen; }
    }

    public System.Action<int, int, GameObject> OnReplaceScrollItem {
        get { return this.onReplaceScrollItem; }
        set { onReplaceScrollItem = value; }
    }
    #endregion

    #region UnityMonoBehaviour
    void Awake() {
        nguiScrollPanel = this.gameObject.GetComponent<NGUIScrollPanel>();
        // Replace events from the panel reach callers only through this forwarder, which drops
        // them while no delegate is set.
        nguiScrollPanel.ReplaceDelegate = HandlerOnReplaceScrollItem;

        sourceTransform = nguiScrollPanel.ScrollPanel.transform;

        ScrollHandlerList = new List<System.Action<float>>();
        synchroHandlerList = new List<System.Action<Vector2>>();

    }

    void Start() {
    }

    void LateUpdate() {
        if (!isInit) {
            return;
        }
        // The x sign is flipped so the value grows as the content moves left: a panel at local
        // (-380, 0) yields (380, 0).
        currentSynchroPosition = new Vector2(sourceTransform.localPosition.x * -1, sourceTransform.localPosition.y);
        // oldPosition starts at zero, so handlers hear nothing until the panel first leaves the
        // origin, and afterwards only on frames where it moved.
        if (oldPosition != currentSynchroPosition) {
            oldPosition = currentSynchroPosition;
            Synchro(currentSynchroPosition);
        }
    }

    void OnDestroy() {
    }
    #endregion

    /// <summary>
    /// The handler is removed before it is added with +=, so calling Init again does not stack
    /// another copy of the same delegate.
    /// </summary>
    public void Init(int itemCount, int focus, System.Action<int, int, GameObject> dlgtOnReplaceItem) {
        onReplaceScrollItem -= dlgtOnReplaceItem;
        onReplaceScrollItem += dlgtOnReplaceItem;
        nguiScrollPanel.ClearItem();
        nguiScrollPanel.StartLoad(itemCount, focus, true);
        numOfColumnInScreen = SystemFunction.GetDraggablePanelInItems(nguiScrollPanel.ScrollPanel, nguiScrollPanel.Grid);
        // Until this flag is set, LateUpdate returns early, so no synchro handler is called before
        // the items are loaded.
        isInit = true;
    }

    /// <summary>
    /// シンクロ用の処理を追加
    /// </summary>
    /// <param name="handler"></param>
    public void SetSynchroHandler(System.Action<Vector2> handler) {
        synchroHandlerList.Add(handler);
    }

    public void OnZoomed(float zoomRatio) {
    }

    public void OnZoomFinished(float zoomRatio, QuestTreeMapZoomController.ZoomType zoomType) {
        // Zooming changes how many columns fit, so the count is measured again once a zoom ends.
        numOfColumnInScreen = SystemFunction.GetDraggablePanelInItems(nguiScrollPanel.ScrollPanel, nguiScrollPanel.Grid);
    }

    public void SetScrollArrows(GameObject leftArrow, GameObject rightArrow) {
        nguiScrollPanel.ScrollFirstSignObject = leftArrow;
        nguiScrollPanel.ScrollLastSignObject = rightArrow;
    }

    private void Scroll(float distance) {
        foreach (var item in ScrollHandlerList) {
            if (item != null) {
                item(distance);
            }
        }
    }

    private void Synchro(float horizontalDistance, float verticalDistance) {
        Synchro(new Vector2(horizontalDistance, verticalDistance));
    }

    private void Synchro(Vector2 synchroPosition) {
        foreach (var item in synchroHandlerList) {
            item(synchroPosition);
        }
    }


    private void HandlerOnReplaceScrollItem(int oldColumnNum, int newColumnNum, GameObject item) {
        if (onReplaceScrollItem != null) {
            onReplaceScrollItem(oldColumnNum, newColumnNum, item);
        }
    }
}

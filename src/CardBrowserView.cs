/*
 * Shows one paged card panel at a time and lets the player drag cards out of it. Setup hooks a
 * DragEvent's touch and drag callbacks: a touched object with a CardView is passed to the public
 * delegates, and a drag start goes through OnDragCard, which asks DragDropView to drag a proxy
 * copy of the card. While a drag runs, scrolling on the active Pager's panel is switched off, and
 * it is switched back on when the drag completes. Setup must run before any drag or page change,
 * because it sets dragView, both cameras and the onChangePager hook that refreshes the page label.
 */
using UnityEngine;
using System;

public class CardBrowserView : MonoBehaviour {
    public InitPagerDelegate onInitPager;

    public SelectCardDelegate onSelectCard;

    public AllowDragDelegate onAllowDrag;

    public Action<CardView> onStartDragCard;

    public Action<CardView, GameObject> onEndDragCard;

    public Action<CardView> onMissDragCard;

    public Action<CardView> onTouchStartCard;

    public Action<CardView> onTouchEndCard;

    public Action onChangePager;

    [HideInInspector]
    public bool isEnableDrag;

    [SerializeField]
    protected UILabel dispPageInfo;

    [SerializeField]
    protected UILabel dispPossessions;

    [SerializeField]
    protected Transform cardBrowserTL;

    [SerializeField]
    protected Transform cardBrowserBR;

    [SerializeField]
    DragEvent dragController;

    protected Pager currentPager;

    protected DragDropView dragView;

    protected Camera cardAuxCam;

    protected Camera layerCam;

    /// <summary>
    /// Screen-space rectangle that accepts drags; it is computed only in Setup, from the two corner
    /// transforms.
    /// </summary>
    protected Rect cardDragArea;

    public Pager CurrentPager
    {
        get { return currentPager; }
    }

    public DragDropView DragView
    {
        get { return dragView; }
    }

    public Camera CardCam
    {
        get { return cardAuxCam; }
    }

    public Camera LayerCam
    {
        get { return layerCam; }
    }

    public string Possessions
    {
        get { return dispPossessions.text; }
        set { dispPossessions.text = value; }
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    /// <summary>
    /// layerCam must be assigned before CalcSwipeArea runs, because the drag area is measured with
    /// the UI layer camera even though drags themselves use the card camera.
    /// </summary>
    public virtual void Setup(AuxRoot2d aux0, DragDropView dragView)
    {
        this.dragView = dragView;
        aux0.viewport.topLeft = cardBrowserTL;
        aux0.viewport.bottomRight = cardBrowserBR;
        cardAuxCam = aux0.viewport.camera;
        layerCam = aux0.anchor.uiCamera;

        cardDragArea = CalcSwipeArea(layerCam, cardBrowserTL, cardBrowserBR);

        dragController.DragCamera = cardAuxCam;
        dragController.DragArea = cardDragArea;

        dragController.onDragStart = delegate(GameObject go) {
            if(go == null) {
                return;
            }

            var card = go.GetComponent<CardView>();
            if(card == null) {
                return;
            }

            // The card is marked Selected only when a drag actually started, not on every drag
            // gesture.
            if(OnDragCard(card)) {
                card.Selected();
            }
        };

        dragController.onTouchStart = delegate(GameObject go) {
            if(go == null) {
                return;
            }

            var card = go.GetComponent<CardView>();
            if(card == null) {
                return;
            }

            if(onTouchStartCard != null) {
                onTouchStartCard(card);
            }
        };

        dragController.onTouchEnd = delegate(GameObject go) {
            if(go == null) {
                return;
            }

            var card = go.GetComponent<CardView>();
            if(card == null) {
                return;
            }

            // Released runs on every touch end over a card, whether or not a drag happened, and
            // before onTouchEndCard is called.
            card.Released();

            if(onTouchEndCard != null) {
                onTouchEndCard(card);
            }
        };

        onChangePager += OnChangePager;
    }

    public void UpdateCardPageInfo()
    {
        if(dispPageInfo == null || currentPager == null) {
            return;
        }

        // NowPage is zero-based and MaxPage is the scroll panel's item count, so NowPage 0 with
        // MaxPage 3 shows "1/3", and an empty panel clears the label.
        if(currentPager.MaxPage > 0) {
            dispPageInfo.text = string.Format("{0}/{1}", currentPager.NowPage + 1, currentPager.MaxPage);
        } else {
            dispPageInfo.text = string.Empty;
        }
    }

    protected Rect CalcSwipeArea(Camera cam, Transform topLeft, Transform bottomRight)
    {
        var pos0 = cam.WorldToScreenPoint(topLeft.position);
        var pos1 = cam.WorldToScreenPoint(bottomRight.position);
        // Screen y grows upward, so the top-left corner has the larger y: corners at (100,500) and
        // (400,200) give Rect(x 100, y 200, width 300, height 300).
        return new Rect(pos0.x, pos1.y, pos1.x - pos0.x, pos0.y - pos1.y);
    }

    protected void SetCurrentPager(Pager pager)
    {
        // pager must be non-null; the new pager is shown before the old one is hidden, and
        // listeners are told only when the pager really changes.
        if(currentPager != pager) {
            pager.Show(true);
            if(currentPager != null) {
                currentPager.Show(false);
            }
            currentPager = pager;
            if(onChangePager != null) {
                onChangePager();
            }
        }
    }

    protected void OnSelectCard(CardView card)
    {
        // Selection is ignored while a drag is in progress or while the pager is still snapping to
        // a page.
        if(onSelectCard == null || dragView.IsDragging || (currentPager != null && currentPager.IsMoving)) {
            return;
        }

        onSelectCard(card);
    }

    /// <summary>
    /// On success, the drag proxy receives a copy of the card, is made unselectable, and stops the
    /// pager's scrolling. The completion callback runs completeDel first and then turns pager
    /// dragging back on.
    /// </summary>
    protected bool OnDragCard(CardView card, Camera cam, Action<GameObject> completeDel)
    {
        if(!isEnableDrag) {
            return false;
        }

        if(card != null && card.IsHide == false) {
            if(onAllowDrag == null || onAllowDrag(card)) {
                if(dragView.StartDrag(card.gameObject, cam, (targetObj) => {
                    completeDel(targetObj);
                    if(currentPager != null) {
                        currentPager.EnableDrag(true);
                    }
                }, false, null, null, true)) {
                    var proxyCard = dragView.ProxyObj.GetComponent<CardView>();
                    proxyCard.Duplicate(card);
                    proxyCard.SetSelectable(false);
                    if(currentPager != null) {
                        currentPager.EnableDrag(false);
                    }
                    return true;
                }
            }
        }

        return false;
    }

    protected bool OnDragCard(CardView card)
    {
        // These guards are the public-facing checks: no new drag while one runs or while the pager
        // moves. The overload below checks isEnableDrag again.
        if(dragView.IsDragging || (currentPager != null && currentPager.IsMoving)) {
            return false;
        }

        if(!isEnableDrag) {
            return false;
        }
 
        // When the drag ends, onEndDragCard is always told the target. A null target means the
        // card was dropped on nothing, so onMissDragCard fires and the card becomes selectable
        // again. After a hit, re-enabling it is left to the handlers.
        if(OnDragCard(card, cardAuxCam, (targetObj) => {
            if(onEndDragCard != null) {
                onEndDragCard(card, targetObj);
            }
            if(targetObj == null) {
                if(onMissDragCard != null) {
                    onMissDragCard(card);
                }
                card.SetSelectable(true);
            }
        })) {
            if(onStartDragCard != null) {
                onStartDragCard(card);
            }
            // The original card stays unselectable while its proxy is being dragged.
            card.SetSelectable(false);
            return true;
        }

        return false;
    }

    private void OnChangePager()
    {
        UpdateCardPageInfo();
    }
    
    public delegate void InitPagerDelegate(Pager pager);

    public delegate void SelectCardDelegate(CardView card);

    public delegate bool AllowDragDelegate(CardView card);

    /// <summary>
    /// Wraps an NGUIScrollPanel as a set of zero-based pages. NowPage stays -1 until Restart or a
    /// centering event sets it.
    /// </summary>
    public class Pager {
        public Action<int, Transform> onSetupPage;

        public Action<int, Transform> onUpdatePage;

        public Action<int, Transform> onChangeCenter;

        public Action onRestart;

        NGUIScrollPanel scrollPanel;

        UIDraggablePanel draggablePanel;

        AlterCenterOnChild centerOnChild;

        public Pager(NGUIScrollPanel scrollPanel)
        {
            this.scrollPanel = scrollPanel;
            this.draggablePanel = scrollPanel.ScrollPanel.GetComponent<UIDraggablePanel>();
            this.centerOnChild = scrollPanel.Grid.GetComponent<AlterCenterOnChild>();
            scrollPanel.ReplaceDelegate = OnReplace;
            NowPage = -1;

            if(centerOnChild != null) {
                centerOnChild.onChangeCenter += OnChangeCenter;
            }
        }

        public NGUIScrollPanel ScrollPanel
        {
            get { return scrollPanel; }
        }

        public int NowPage
        {
            get;
            private set;
        }

        public int MaxPage
        {
            get { return scrollPanel.ItemNum; }
        }

        public bool IsMoving
        {
            // True while AlterCenterOnChild has not yet snapped; always false when the grid has no
            // such component.
            get { return (centerOnChild != null ? !centerOnChild.IsSnapped : false); }
        }

        public Transform RootContainer
        {
            get { return scrollPanel.Grid.transform; }
        }

        public void Restart(int maxPage, bool restart = false)
        {
            if(onRestart != null) {
                onRestart();
            }

            scrollPanel.ClearItem();
            if(restart) {
                NowPage = 0;
            } else {
                // Keeps the previous page when it is still in range: NowPage 5 with maxPage 3
                // becomes 2, and the initial -1 becomes 0.
                NowPage = Mathf.Clamp(NowPage, 0, maxPage - 1);
            }

            scrollPanel.StartLoad(maxPage, NowPage);
        }

        public void Show(bool tf)
        {
            scrollPanel.gameObject.SetActive(tf);
        }

        public void EnableDrag(bool tf)
        {
            // Does nothing if the panel's scrolling is disabled or there is no UIDraggablePanel to
            // toggle.
            if(!scrollPanel.IsEnableScroll) {
                return;
            }

            if(draggablePanel == null) {
                return;
            }

            if(tf) {
                draggablePanel.enabled = true;
            } else {
                // Press(false) releases any press in progress before the component is disabled.
                draggablePanel.Press(false);
                draggablePanel.enabled = false;
            }
        }

        /// <summary>
        /// The scroll panel calls this when it places an item object. When src equals dst,
        /// onSetupPage runs first. onUpdatePage runs in every case, with dst as the page index.
        /// </summary>
        void OnReplace(int src, int dst, GameObject go)
        {
            if(src == dst) {
                if(onSetupPage != null) {
                    onSetupPage(dst, go.transform);
                }
            }
            if(onUpdatePage != null) {
                onUpdatePage(dst, go.transform);
            }
        }

        void OnChangeCenter()
        {
            if(centerOnChild != null && centerOnChild.CenteredObject != null) {
                // The page number comes from the centered object's name, so that name must be an
                // integer string, or int.Parse throws.
                NowPage = int.Parse(centerOnChild.CenteredObject.name);
                if(onChangeCenter != null) {
                    onChangeCenter(NowPage, centerOnChild.CenteredObject.transform);
                }
            }
        }
    }
}

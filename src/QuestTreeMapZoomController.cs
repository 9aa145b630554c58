/*
 * Animates the quest map between three zoom steps driven by pinch gestures. Pinch deltas add up
 * until they pass a threshold, which moves one step. SetZoom then sets a ratio speed, blocks map
 * touches, springs the panel to a target position and lets Update step the ratio each frame. Each
 * registered ZoomObject turns the ratio into its camera's orthographic size. A zoom ends only when
 * the ratio has reached its target and the spring has finished; that restores touches and drag
 * axes and calls the finish callback. Init must run before any pinch, because it records the panel
 * and its initial clip range.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestTreeMapZoomController : SingletonBase<QuestTreeMapZoomController>
{
    private const ZoomType DEFAULT_ZOOM_TYPE = ZoomType.NORMAL;
    private const float ZOOM_PINCH_THRESHOLD = 10.0f;
    private const float ZOOM_TIME = 0.3f;
    private const float ZOOM_WEIGHT = 1.0f;
    /// <summary>
    /// Drag axes for each zoom step: only MAX allows vertical drag as well as horizontal.
    /// </summary>
    private readonly Dictionary<ZoomType, Vector3> zoomTypeToDraggableDirectionDict
        = new Dictionary<ZoomType, Vector3>()
        {
            { ZoomType.MAX, new Vector3(1, 1, 0) },
            { ZoomType.NORMAL, new Vector3(1, 0, 0) },
            { ZoomType.MIN, new Vector3(1, 0, 0) },
        };

    /// <summary>
    /// Panel y position that each zoom step springs to; only MAX offsets it.
    /// </summary>
    private readonly Dictionary<ZoomType, float> zoomTypeToDraggablePanelInitYPositionDict
        = new Dictionary<ZoomType, float>()
        {
            { ZoomType.MAX, 15f },
            { ZoomType.NORMAL, 0f },
            { ZoomType.MIN, 0f },
        };
    [SerializeField] private UICenterOnChild centerOnChild;

    /// <summary>
    /// 0.45fが最少ズーム倍率
    /// </summary>
    [SerializeField] private float minZoomRatio = 0.45f;

    [SerializeField] private float normalZoomRatio = 1.0f;
    [SerializeField] private float maxZoomRatio = 2.5f;
    /// <summary>
    /// True from SetZoom until OnZoomCompleted; pinches are ignored meanwhile.
    /// </summary>
    private bool isOnZooming;
    /// <summary>
    /// True while the panel spring runs; its finish handler clears this and sets isSpringFinished,
    /// which OnZoomCompleted waits for.
    /// </summary>
    private bool isOnSpring;
    private bool isSpringFinished;
    /// <summary>
    /// The ratio applied right now, moved toward the target step's ratio each frame.
    /// </summary>
    private float currentZoomRatio;
    private float currentZoomTransitionVelocity;
    /// <summary>
    /// Pinch deltas summed since the last completed zoom, bound hit or disabled pinch.
    /// </summary>
    private float totalOfPinch;
    private ZoomType currentZoomType;
    private ZoomDirection currentZoomDirection;
    private System.Action<float, ZoomType> onFinishedZoom;
    private List<ZoomObject> zoomObjects;
    private UIDraggablePanel uiDraggablePanel;
    private Vector4 initialClippingRange;
    private SpringPanel springPanel;
    private Dictionary<ZoomType, float> ZoomTypeToZoomRatioDict;

    /// <summary>
    /// The is zoom enable.
    /// </summary>
    public bool IsZoomEnable { private get; set; }

    /// <summary>
    /// 現在のズームタイプ
    /// </summary>
    public ZoomType CurrentZoomType
    {
        get { return currentZoomType; }
        set { currentZoomType = value; }
    }

    /// <summary>
    /// The ratios are read here, so inspector values must be set before the singleton wakes; later
    /// changes to the fields are not seen.
    /// </summary>
    protected override void OnSingletonAwake()
    {
        IsZoomEnable = true;
        zoomObjects = new List<ZoomObject>();
        ZoomTypeToZoomRatioDict = new Dictionary<ZoomType, float>();
        this.ZoomTypeToZoomRatioDict.Add(ZoomType.MIN, this.minZoomRatio);
        this.ZoomTypeToZoomRatioDict.Add(ZoomType.NORMAL, this.normalZoomRatio);
        this.ZoomTypeToZoomRatioDict.Add(ZoomType.MAX, this.maxZoomRatio);
    }

    private void Start()
    {
        // Subscribed here and removed in OnSingletonDestroy.
        FingerGestures.OnPinchMove += HandlerOnPinchMove; // ピンチによるマップズームイン・ズームアウト
    }

    private void Update()
    {
        // Each frame of a zoom moves the ratio by velocity times frame time.
        if (this.isOnZooming)
        {
            ZoomByOneFrame(zoomObjects, currentZoomType, currentZoomDirection, currentZoomTransitionVelocity);
            currentZoomTransitionVelocity *= 1.0f;
        }
        if (this.isOnSpring)
        {
            // SpringPanel.Beginで戻った際にコンポーネントが外れている場合があるので、取り直して有効にする
            this.springPanel = this.springPanel
                ?? this.uiDraggablePanel.gameObject.GetComponent<SpringPanel>();
            if (this.springPanel != null && !this.springPanel.enabled)
            {
                this.springPanel.enabled = true;
            }
        }
    }

    protected override void OnSingletonDestroy()
    {
        FingerGestures.OnPinchMove -= HandlerOnPinchMove;
    }

    /// <summary>
    /// 通常ズームが終了した時の処理(ドラッグフラグや限界ズームの矢印表示、ズームタイプなど)
    /// </summary>
    /// <returns>The panel.</returns>
    /// <param name="uiDraggablePanel">Ui draggable panel.</param>
    /// <param name="onFinishedZoom">On finished zoom.</param>
    public QuestTreeMapZoomController Init(UIDraggablePanel uiDraggablePanel, System.Action<float, ZoomType> onFinishedZoom)
    {
        this.uiDraggablePanel = uiDraggablePanel;
        this.onFinishedZoom = onFinishedZoom; //通常サイズのズームが終わった時の処理
        this.currentZoomType = ZoomType.NORMAL;
        this.currentZoomDirection = ZoomDirection.NONE;
        this.currentZoomRatio = ZoomTypeToZoomRatioDict[currentZoomType];
        this.totalOfPinch = 0;
        this.isOnZooming = false;
        this.isOnSpring = false;
        this.Zoom(ZoomTypeToZoomRatioDict[currentZoomType], zoomObjects); // 直接通常サイズにズーム
        this.SetDraggablePanelDirection(new Vector3(1, 0, 0)); //ドラッグ可能フラグの初期化
        if (onFinishedZoom != null)
        {
            onFinishedZoom(this.currentZoomRatio, this.currentZoomType);
        }
        // Objects registered before Init are zoomed to normal above and then dropped, so cameras
        // must be registered after Init to follow later zooms.
        zoomObjects.Clear();
        if (QuestTreeMapScrollArrow.RightArrow != null)
        {
            QuestTreeMapScrollArrow.RightArrow.IsVisible = true;
        }
        if (QuestTreeMapScrollArrow.LeftArrow != null)
        {
            QuestTreeMapScrollArrow.LeftArrow.IsVisible = true;
        }

        // Clip range at normal zoom; SetZoom divides its width by each step's ratio.
        UIPanel panel = this.uiDraggablePanel.gameObject.GetComponent<UIPanel>();
        this.initialClippingRange = panel.clipRange;

        return this;
    }

    /// <summary>
    /// Sets the zoom camera.
    /// </summary>
    /// <param name="camera">Camera.</param>
    public void SetZoomCamera(Camera camera, System.Action<float> onZoomed)
    {
        // Wraps the camera so each zoom sets its orthographic size and then calls onZoomed.
        ZoomObject zo = new ZoomObject(camera);
        zo.onZoomed = onZoomed;
        zoomObjects.Add(zo);
    }

    public void SetZoomObject(ZoomObject zo)
    {
        zoomObjects.Add(zo);
    }

    public void RemoveZoomObject(ZoomObject zo)
    {
        zoomObjects.Remove(zo);
    }

    /// <summary>
    /// ピンチイベント
    /// </summary>
    /// <param name="delta">Delta.</param>
    private void HandlerOnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        // Menu表示中はピンチを無視する
        if (SingletonBase<SimMainMenu>.Instance != null && SingletonBase<SimMainMenu>.Instance.IsOpen)
        {
            return;
        }

        // While a zoom or spring runs, deltas are discarded, not stored.
        if (this.isOnZooming)
        {
            return;
        }

        if (this.isOnSpring)
        {
            return;
        }

        // Deltas accumulate across events. For example, moves of 4, 4 and 3 reach 11 and zoom in
        // on the third event.
        this.totalOfPinch += delta;

        // When zoom is disabled the sum is still cleared, so a pinch made while disabled does not
        // carry over.
        if (!this.IsZoomEnable)
        {
            this.totalOfPinch = 0;
            return;
        }

        if (this.totalOfPinch > ZOOM_PINCH_THRESHOLD)
        {
            this.SetZoom(ZoomDirection.IN);

            // ピンチ拡大のクライアントアクションクエスト
            if (PlayerContext.isQuestClientAction(QuestClientAction.LOVEPLUS))
            {
                QuestMain.Connector.ClearClientActionQuest(QuestClientAction.LOVEPLUS);
                PlayerContext.downQuestClientAction(QuestClientAction.LOVEPLUS);
            }
        }
        else if (this.totalOfPinch < -ZOOM_PINCH_THRESHOLD)
        {
            this.SetZoom(ZoomDirection.OUT);
        }
    }

    /// <summary>
    /// Sets the zoom.
    /// </summary>
    /// <param name="direction">Direction.</param>
    private void SetZoom(ZoomDirection direction)
    {
        // Steps go by enum order MIN, NORMAL, MAX, so zooming in from NORMAL gives MAX. Zooming
        // past either end only clears the pinch sum.
        ZoomType tmpZoomType = this.currentZoomType;

        switch (direction)
        {
            case ZoomDirection.IN:
                if (tmpZoomType >= ZoomType.MAX)
                {
                    this.totalOfPinch = 0;
                    return;
                }
                this.currentZoomType = tmpZoomType + 1;
                break;

            case ZoomDirection.OUT:
                if (tmpZoomType <= ZoomType.MIN)
                {
                    this.totalOfPinch = 0;
                    return;
                }
                this.currentZoomType = tmpZoomType - 1;
                break;
        }

        this.SetZoom(direction, this.currentZoomType);
    }

    private void SetZoom(ZoomDirection direction, ZoomType zoomType)
    {
        this.currentZoomDirection = direction;
        this.currentZoomType = zoomType;

        // Scroll arrows show only at NORMAL zoom.
        switch (this.currentZoomType)
        {
            case ZoomType.MIN:
            case ZoomType.MAX:
            default:
                if (QuestTreeMapScrollArrow.RightArrow != null)
                {
                    QuestTreeMapScrollArrow.RightArrow.IsVisible = false;
                }
                if (QuestTreeMapScrollArrow.LeftArrow != null)
                {
                    QuestTreeMapScrollArrow.LeftArrow.IsVisible = false;
                }
                break;

            case ZoomType.NORMAL:
                if (QuestTreeMapScrollArrow.RightArrow != null)
                {
                    QuestTreeMapScrollArrow.RightArrow.IsVisible = true;
                }
                if (QuestTreeMapScrollArrow.LeftArrow != null)
                {
                    QuestTreeMapScrollArrow.LeftArrow.IsVisible = true;
                }
                break;
        }

        var zoomRatio = this.ZoomTypeToZoomRatioDict[zoomType];
        // This speed covers the gap in ZOOM_TIME seconds. For example, going from 1.0 to 2.5 gives
        // (2.5 - 1.0) / 0.3 = 5 per second.
        this.currentZoomTransitionVelocity = (zoomRatio - this.currentZoomRatio) / ZOOM_TIME;

        // Map touches stay blocked until OnZoomCompleted releases them.
        SingletonBase<QuestTreeMapController>.Instance.SetMapTouchBlocker(true);

        var position = this.uiDraggablePanel.transform.localPosition;
        position.y = this.zoomTypeToDraggablePanelInitYPositionDict[this.currentZoomType];

        #region スクロール制限
        UIPanel panel = this.uiDraggablePanel.gameObject.GetComponent<UIPanel>();

        // 矩形サイズは「描画される矩形(viewport)のサイズ ÷ Zoom率」で取れる
        Vector4 clipPosition = panel.clipRange;
        // Visible width at the target ratio; an initial clip width of 960 at ratio 2.5 gives 384.
        float width = this.initialClippingRange.z / zoomRatio;

        // 左端の補正
        // Zoom率が指定されていない場合のクリップ矩形の左端座標
        float originalLeftEdge = clipPosition.x;

        // 矩形幅の半分だけ左にズラすことで、Scaleの中心である矩形の中央に左端座標が来る
        // そうすることでScaleする中心軸が左端になる
        float shiftedLeftEdge = originalLeftEdge - width / 2;

        // コンテンツサイズを考慮した左端の座標
        // MapWindowの親は「UIPanel > UIDraggablePanel > UIGrid > UITable > MapWindow」
        // UIGridはMapWindowのローカル座標Xを書き換えて表示順を書き換えているため、MapWindow一つ分の座標調整が必要
        // マップの一つ分の幅はUIGridにセットしたCell Widthに等しい
        UIGrid grid = this.uiDraggablePanel.GetComponentInChildren<UIGrid>();
        float marginLeft = grid.transform.localPosition.x - grid.cellWidth; // マップ分の幅調整
        float adjustedLeftEdgeOfMap_X = marginLeft - shiftedLeftEdge;

        // The spring target moves left only when the map's adjusted left edge lies right of the
        // shifted edge. For example, a margin of -100 and a shifted edge of -192 give 92, so x
        // drops by 92.
        if (adjustedLeftEdgeOfMap_X > 0)
        {
            position.x -= adjustedLeftEdgeOfMap_X;
        }
        #endregion

        // A spring already running keeps its target. Otherwise a new spring starts, and its
        // handler removes itself on finish and marks the spring done for OnZoomCompleted.
        if (!this.isOnSpring)
        {
            this.isOnSpring = true;
            this.springPanel = SpringPanel.Begin(this.uiDraggablePanel.gameObject, position, 8);
            SpringPanel.OnFinished _onSpringFinished = null;
            _onSpringFinished = () =>
            {
                this.springPanel.onFinished -= _onSpringFinished;
                this.isOnSpring = false;
                this.isSpringFinished = true;
            };
            this.springPanel.onFinished += _onSpringFinished;
        }

        // Set after the spring starts, so Update begins stepping the ratio on the next frame.
        this.isOnZooming = true;
    }

    /// <summary>
    /// ズームアニメの1フレーム処理
    /// </summary>
    private void ZoomByOneFrame(List<ZoomObject> zoomObjects, ZoomType zoomType, ZoomDirection direction, float transitionVelocity)
    {
        // Overshoot is clamped to the target below. Once the ratio is there, OnZoomCompleted is
        // retried each frame, because the ratio is re-added and clamped again until the spring
        // finishes.
        this.currentZoomRatio += transitionVelocity * Time.deltaTime;

        var zoomRatio = ZoomTypeToZoomRatioDict[zoomType];

        switch (direction)
        {
            case ZoomDirection.IN:
                if (this.currentZoomRatio >= zoomRatio)
                {
                    this.currentZoomRatio = zoomRatio;
                    Zoom(this.currentZoomRatio, zoomObjects);
                    this.OnZoomCompleted();
                }
                else
                {
                    Zoom(this.currentZoomRatio, zoomObjects);
                }
                break;

            case ZoomDirection.OUT:
                if (this.currentZoomRatio <= zoomRatio)
                {
                    this.currentZoomRatio = zoomRatio;
                    Zoom(this.currentZoomRatio, zoomObjects);
                    this.OnZoomCompleted();
                }
                else
                {
                    Zoom(this.currentZoomRatio, zoomObjects);
                }
                break;

            default:
                break;
        }
    }

    private void Zoom(float zoomRatio, List<ZoomObject> zoomObjects)
    {
        foreach (ZoomObject zo in zoomObjects)
        {
            zo.Zoom(zoomRatio);
        }
    }

    /// <summary>
    /// ズームアニメ終了時の処理
    /// </summary>
    private void OnZoomCompleted()
    {
        // The zoom ends only once both the ratio and the spring are done; until then isOnZooming
        // stays true and pinches are ignored.
        if (!this.isSpringFinished)
        {
            return;
        }

        SingletonBase<QuestTreeMapController>.Instance.SetMapTouchBlocker(false);

        // Restores the drag axes for the new step after touches are unblocked.
        Vector3 directions = this.zoomTypeToDraggableDirectionDict[currentZoomType];
        this.SetDraggablePanelDirection(directions);

        this.totalOfPinch = 0;
        this.currentZoomTransitionVelocity = 0;
        this.isOnZooming = false;
        this.isSpringFinished = false;

        // The finish callback receives the final ratio and step, as Init also passes them for
        // NORMAL.
        if (this.onFinishedZoom != null)
        {
            this.onFinishedZoom(this.currentZoomRatio, this.currentZoomType);
        }
    }

    private void SetDraggablePanelDirection(Vector3 directions)
    {
        if (this.uiDraggablePanel != null)
        {
            this.SetDraggablePanelDirection(this.uiDraggablePanel, directions);
        }
    }

    private void SetDraggablePanelDirection(UIDraggablePanel draggablePanel, Vector3 directions)
    {
        // The panel scales its drag offset by this vector, so a 0 component stops dragging along
        // that axis.
        draggablePanel.scale = directions;
    }

    /// <summary>
    /// Links one camera, or only a callback, to the controller's zoom ratio.
    /// </summary>
    public class ZoomObject
    {
        /// <summary>
        /// ズーム対象カメラ
        /// </summary>
        public Camera camera;

        /// <summary>
        /// ズーム後のイベント
        /// </summary>
        public System.Action<float> onZoomed;

        /// <summary>
        /// 現在のズーム率
        /// </summary>
        private float _currentZoomRatio;

        public ZoomObject(Camera camera)
        {
            this.camera = camera;
        }

        /// <summary>
        /// Zoomの現在の倍率
        /// </summary>
        public float Ratio
        {
            get { return this._currentZoomRatio; }
        }

        /// <summary>
        /// Zoom this by zoomRatio.
        /// </summary>
        /// <param name="zoomRatio">Zoom ratio.</param>
        public void Zoom(float zoomRatio)
        {
            if (camera != null)
            {
                this._currentZoomRatio = zoomRatio;
                // The size is the inverse of the ratio: 2.5 gives 0.4 and 0.45 gives about 2.22.
                camera.orthographicSize = 1.0f / zoomRatio;
            }

            // The callback runs even without a camera, and receives the stored ratio.
            if (this.onZoomed != null)
            {
                this.onZoomed(this._currentZoomRatio);
            }
        }
    }

    /// <summary>
    /// Each step keys the ratio, drag-axis and y-position tables.
    /// </summary>
    public enum ZoomType
    {
        MIN,
        NORMAL,
        MAX,
    }

    private enum ZoomDirection
    {
        NONE,
        IN,
        OUT,
    }
}

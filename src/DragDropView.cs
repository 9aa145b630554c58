/*
 * Drags a proxy object that follows one tracked finger, then drops it on a chosen target or
 * springs it back to where the dragged object sits. StartDrag sets up the proxy and its positions,
 * and FingerGestures events move it. On finger-up, DropEvent waits a frame, during which
 * DecideDrop may name a target, then either tweens the proxy back or finishes at once.
 * DroppedComplete passes the target, or null, to the caller's onDrop, disposes of the proxy and
 * clears the drag state, after which a new StartDrag is accepted.
 */
using UnityEngine;
using System.Collections;

public class DragDropView : MonoBehaviour {
    public delegate GameObject CreateProxyDelegate(GameObject dragObj);
    public delegate void DestroyProxyDelegate(GameObject proxyObj);
    public delegate void DropDelegate(GameObject targetObj);
    public delegate void ReleaseDelegate(Transform proxyTrans);

    public ReleaseDelegate onRelease;

    public GameObject ProxyObj {
        get { return (this.proxyTrans != null) ? this.proxyTrans.gameObject : null; }
    }
    public Camera LayerCam {
        get { return this.layerCam; }
    }
    public float Scale {
        get { return this.scale; }
        set { this.scale = value; }
    }
    public bool IsDragging {
        get { return this.dragObj != null; }
    }

    [SerializeField]
    private GameObject proxyPrefab;
    [SerializeField]
    private float strength = 10.0f;
    [SerializeField]
    private float scale = 1.1f;

    /// <summary>
    /// This pooled proxy is made from proxyPrefab in Start; when present it is reused for every
    /// drag and only shown and hidden.
    /// </summary>
    private GameObject proxyObj;
    private Camera layerCam;

    /// <summary>
    /// Holds the index of the single finger being followed, or -1 when none is held.
    /// </summary>
    private int fingerIndex = -1;

    private GameObject dragObj;
    private Transform proxyTrans;
    private DropDelegate onDrop;
    private DestroyProxyDelegate onDestroy;

    private Vector3 startPos;
    private Vector3 returnPos;
    private Vector3 offset;
    private GameObject targetObj;

    private bool isTween = false;
    private bool isDragged = false;
    private bool isAbort = false;

    private void Start() {
        if (this.proxyPrefab != null) {
            this.proxyObj = GameObject.Instantiate(this.proxyPrefab) as GameObject;
            this.proxyObj.transform.parent = this.transform;
            this.proxyObj.SetActive(false);
        }
    }

    private void OnApplicationFocus(bool focusState) {
        if ((!focusState) && (this.dragObj != null)) {
            //モバイル端末のアプリバックグラウンド化などでフィンガーアップせず
            //フォーカス外しちゃったときのキャンセル処理
            this.OnFingerUp(this.fingerIndex, this.ReturnScreenPos(), 0.0f);
        }
    }

    /// <summary>
    /// The handlers are added while the view is enabled and removed in OnDisable, so a disabled or
    /// destroyed view gets no gesture callbacks.
    /// </summary>
    private void OnEnable() {
        FingerGestures.OnFingerDown += OnFingerDown;
        FingerGestures.OnFingerUp += OnFingerUp;
        FingerGestures.OnFingerStationary += OnFingerStationary;
        FingerGestures.OnFingerDragMove += OnDragMove;
    }
    private void OnDisable() {
        FingerGestures.OnFingerDown -= OnFingerDown;
        FingerGestures.OnFingerUp -= OnFingerUp;
        FingerGestures.OnFingerStationary -= OnFingerStationary;
        FingerGestures.OnFingerDragMove -= OnDragMove;
    }

    public bool StartDrag(GameObject dragObj, Camera srcCam, DropDelegate onDrop, bool isTween = true,
        CreateProxyDelegate onCreate = null, DestroyProxyDelegate onDestroy = null, bool isLastTouchPosition = false) {
        // Only one drag runs at a time: a second call fails until DroppedComplete clears dragObj.
        // The call also fails when onCreate returns no proxy.
        if (this.dragObj != null) { return false; }

        if (this.proxyObj != null) {
            this.proxyTrans = this.proxyObj.transform;
            this.proxyObj.SetActive(true);
        } else {
            // Without a pooled proxy, the proxy comes from onCreate or is a clone of the dragged
            // object, and onDestroy is kept so DroppedComplete can dispose of it.
            GameObject proxyObj = (onCreate != null) ? onCreate(dragObj) : GameObject.Instantiate(dragObj) as GameObject;
            if (proxyObj == null) { return false; }
            this.onDestroy = onDestroy;
            NGUITools.SetLayer(proxyObj, this.gameObject.layer);
            this.proxyTrans = proxyObj.transform;
            this.proxyTrans.parent = this.transform;
        }

        // The layer camera is taken once from the parent, which must carry a camera.
        if (this.layerCam == null) { this.layerCam = this.transform.parent.camera; }
        this.dragObj = dragObj;
        this.onDrop = onDrop;
        this.isTween = isTween;
        this.startPos = layerCam.ScreenToWorldPoint(isLastTouchPosition ? (Vector3)UICamera.lastTouchPosition : srcCam.WorldToScreenPoint(dragObj.transform.position));
        this.returnPos = layerCam.ScreenToWorldPoint(srcCam.WorldToScreenPoint(dragObj.transform.position));
        this.targetObj = null;
        this.isDragged = false;
        this.isAbort = false;
        // offset keeps the proxy at the same distance from the finger as at the start. With
        // isLastTouchPosition true, startPos is the touch point itself, so offset is zero and the
        // proxy sits under the finger.
        this.offset = this.startPos - this.layerCam.ScreenToWorldPoint(UICamera.lastTouchPosition);
        this.proxyTrans.position = this.startPos;
        this.proxyTrans.localScale = new Vector3(this.scale, this.scale, 1.0f);
        SeManager.PlaySE(83);
        return true;
    }
    /// <summary>
    /// This is accepted only for the object being dragged. Recording a target and clearing isTween
    /// makes DropEvent finish without a spring, and the proxy is hidden at once.
    /// </summary>
    public bool DecideDrop(GameObject droppedObj, GameObject targetObj = null) {
        if (this.dragObj != droppedObj) { return false; }
        this.targetObj = targetObj;
        this.isTween = false;
        if (this.proxyTrans != null) { this.proxyTrans.gameObject.SetActive(false); }
        return true;
    }

    /// <summary>
    /// Runs the normal finger-up path using the screen point that maps back to returnPos. If the
    /// proxy has not moved yet, it lands exactly on returnPos, its distance is below 1, and no
    /// spring tween runs.
    /// </summary>
    public void CancelDrag() {
        this.OnFingerUp(this.fingerIndex, this.ReturnScreenPos(), 0.0f);
        this.isAbort = true;
    }

    /// <summary>
    /// Inverts the proxy formula offset + ScreenToWorldPoint(p), so passing the result to
    /// OnFingerUp puts an unmoved proxy on returnPos.
    /// </summary>
    private Vector2 ReturnScreenPos() {
        if (this.layerCam == null) { return this.returnPos; }
        return this.layerCam.WorldToScreenPoint(this.returnPos - this.offset);
    }

    ////////////////////////////////////////////////////////////
    /// フィンガー

    private void OnFingerDown(int fingerIndex, Vector2 fingerPos) {
        // Only the first finger down is tracked; other fingers are ignored until it lifts.
        if (0 <= this.fingerIndex) { return; }
        this.fingerIndex = fingerIndex;
    }
    private void OnDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta) {
        if (this.fingerIndex != fingerIndex) { return; }
        if (this.proxyTrans != null) { this.proxyTrans.position = this.offset + this.layerCam.ScreenToWorldPoint(fingerPos); }
        this.isDragged = true;
    }
    private void OnFingerStationary(int fingerIndex, Vector2 fingerPos, float elapsedTime) {
        if (this.fingerIndex != fingerIndex) { return; }
        if (this.proxyTrans != null) { this.proxyTrans.position = this.offset + this.layerCam.ScreenToWorldPoint(fingerPos); }
        this.isDragged = true;
    }
    private void OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) {
        if (this.fingerIndex != fingerIndex) { return; }
        // The finger is released before the early returns, so the next touch can be tracked even
        // when no drag is running.
        this.fingerIndex = -1;
        if (!this.IsDragging) { return; }

        if (this.isAbort) { return; }
        if (this.onRelease != null) { this.onRelease(this.proxyTrans); }

        // A proxy that never got a move or stationary event is first snapped to the release point.
        if (!this.isDragged && (this.proxyTrans != null)) { this.proxyTrans.position = this.offset + this.layerCam.ScreenToWorldPoint(fingerPos); }
        if (this.proxyTrans == null) {
            //急にキャンセルされた
            this.isTween = false;
        } else if (Vector3.Distance(proxyTrans.position, returnPos) < 1.0f) {
            // Within 1 world unit of the return point, the spring back is skipped.
            this.isTween = false;
        }
        StartCoroutine(this.DropEvent());
        SeManager.PlaySE(84);
    }

    private IEnumerator DropEvent() {
        // Waiting one frame lets a DecideDrop made later in the same frame set targetObj and clear
        // isTween before this check.
        yield return null;
        if ((this.targetObj == null) && this.isTween) {
            this.proxyTrans.localScale = Vector3.one;
            // The enlarged drag scale is reset and the proxy springs to returnPos in world space;
            // DroppedComplete runs when the spring finishes.
            SpringPosition tweener = SpringPosition.Begin(this.proxyTrans.gameObject, this.returnPos, this.strength);
            tweener.worldSpace = true;
            tweener.onFinished = tween => {
                this.DroppedComplete();
            };
        } else {
            this.DroppedComplete();
        }
    }
    private void DroppedComplete() {
        // onDrop receives null when no target was decided.
        if (this.onDrop != null) { this.onDrop(this.targetObj); }
        if (this.proxyObj != null) {
            this.proxyObj.SetActive(false);
        } else if (this.proxyTrans != null) {
            if (this.onDestroy != null) {
                this.onDestroy(this.proxyTrans.gameObject);
            } else {
                GameObject.Destroy(this.proxyTrans.gameObject);
            }
        }
        // Clearing every per-drag field ends the drag; because onRelease is cleared too, it must
        // be set again for each drag.
        this.dragObj = null;
        this.proxyTrans = null;
        this.onDrop = null;
        this.onDestroy = null;
        this.onRelease = null;
        this.targetObj = null;
        this.isDragged = false;
        this.isAbort = false;
    }
}

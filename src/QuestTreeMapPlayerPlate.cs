/*
 * Keeps one player-icon marker on the quest map. The static Create either spawns it under a cell's
 * view or, if one already exists, moves it with Move. Both paths register the plate with the cell,
 * and the plate stores that cell back in cellBehaviour. Update rescales the marker each frame from
 * the map camera fetched in Start. PlayAnimation plays its clip in either direction and calls back
 * after the clip length.
 */
using UnityEngine;
using System.Collections;

public class QuestTreeMapPlayerPlate : SingletonBase<QuestTreeMapPlayerPlate> {
    [SerializeField]
    private UITexture playerIconUiTexture;

    [SerializeField]
    private UISprite baseUiSprite;

    private Camera uiCamera;

    private Vector3 firstLocalPosition;

    /// <summary>
    /// These bound the factor 1 / orthographicSize used in Update, which limits the plate's local
    /// scale to the range 0.1 to 1.
    /// </summary>
    private readonly float MIN_SCALE = 1.0f;
    private readonly float MAX_SCALE = 10.0f;


    private Animation anim;

    #region property

    private QuestTreeMapCellBehaviour cellBehaviour;

    public QuestTreeMapCellBehaviour CellBehaviour {
        get { return this.cellBehaviour; }
        set { this.cellBehaviour = value; }
    }

    public bool IsVisible {
        set { SetVisible(value); }
    }
    #endregion

    protected override void OnSingletonAwake() {
        //プレイヤープレートにPanel 要素があるとDepthが狂うので削除する
        UIPanel panel = this.gameObject.GetComponent<UIPanel>();
        if (panel != null) {
            Destroy(panel);
        }

        anim = GetComponent<Animation>();
        anim.playAutomatically = false;
    }

    void Start() {
        uiCamera = UIManager.GetCamera(QuestTreeMapStageController.CAMERA_LAYER_NAME);
    }

    void Update() {
        // This counters camera zoom: with orthographicSize 0.5 the factor is 2 and the local scale
        // 0.5, so the plate keeps its size on screen; at size 2 the factor 0.5 clamps to 1 and the
        // scale stays 1.
        float scale = 1.0f / uiCamera.orthographicSize;
        scale = Mathf.Clamp(scale, MIN_SCALE, MAX_SCALE);
        this.transform.localScale = Vector3.one / scale;
    }

    protected override void OnSingletonDestroy() {
    }

    public static QuestTreeMapPlayerPlate Create(QuestTreeMapCellBehaviour _cellBehaviour) {
        // resourceがnullの時は作らない
        if (PlayerContext.resource == null) {
            return null;
        }
        // A second call moves the existing plate instead of spawning another.
        if (Instance == null) {
            QuestTreeMapPlayerPlate plate = Create(_cellBehaviour.View.transform);
            if (plate != null) {
                _cellBehaviour.SetPlayerPlate(plate);
                plate.cellBehaviour = _cellBehaviour;
            }
            return plate;
        } else {
            return Instance.Move(_cellBehaviour);
        }
    }

    private static QuestTreeMapPlayerPlate Create(int groupId) {
        QuestTreeMapCell cell = QuestTreeMapCell.GetCellByGroupId(groupId);
        Transform parent = cell.Behaviour.View.transform;

        return Create(parent);
    }

    private static QuestTreeMapPlayerPlate Create(Transform parent) {
        string layerName = LayerMask.LayerToName(parent.gameObject.layer);
        GameObject prefab = UIManager.Instantiate(
            "Assets/Resources/Prefabs/Quest/quest_tree_plate_player.prefab", layerName, UIAnchor.Side.Center, parent);

        QuestTreeMapPlayerPlate pf = prefab.GetComponent<QuestTreeMapPlayerPlate>();
        pf.IsVisible = true;
        pf.SetPlayerIcon(PlayerContext.resource.user_icon_id);

        return pf;
    }

    public void PlayAnimation(bool forward, System.Action callback) {
        if (anim != null) {
            anim.Rewind();

            AnimationState start = anim["quest_player"];
            float length = start.length;

            if (forward) {
                // Forward plays the clip backwards from its end to time 0; the other direction
                // plays it from 0 to the end.
                start.time = length;
                start.speed = -1.0f;

            } else {
                start.time = 0.0f;
                start.speed = 1.0f;
            }
            start.wrapMode = WrapMode.Once;

            anim.Play();
            // The callback fires after the clip length in scaled time, independent of the
            // animation itself; if anim is null, neither the clip nor the callback runs.
            StartCoroutine(DoDelay(callback, length));
        }
    }

    public QuestTreeMapPlayerPlate Move(QuestTreeMapCellBehaviour newCellBehaviour) {
        // Setting transform.parent keeps the world position, so the old local offset is restored
        // to place the plate at the same spot within the new cell.
        Vector3 firstLocalPos = this.transform.localPosition;
        this.transform.parent = newCellBehaviour.transform;
        this.transform.localPosition = firstLocalPos;

        if (cellBehaviour != null) {
            cellBehaviour.View.PlayerPlate = null;
        }
        newCellBehaviour.SetPlayerPlate(this);

        cellBehaviour = newCellBehaviour;

        return this;
    }

    private void SetPlayerIcon(int iconId) {
        // Icon id 42 gives ic000000042.png, with the id padded to nine digits.
        var fileName = string.Format("ic{0:D9}.png", iconId);
        TextureLoader.Set(playerIconUiTexture, TextureUtil.Path.PLAYER_ICON, fileName);
    }

    private void SetVisible(bool visible) {
        playerIconUiTexture.enabled = visible;
        baseUiSprite.enabled = visible;
    }

    private IEnumerator DoDelay(System.Action act, float delay) {
        yield return new WaitForSeconds(delay);

        if (act != null) {
            act();
        }
    }
}

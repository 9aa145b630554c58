/*
 * Shows a caption plate above a quest cell with the quest title and the icon and amount of its
 * first valid prize, and opens or closes the plate with the map zoom level. Create takes the zoom
 * controller from its singleton, turns off autoplay, and starts the plate hidden in the CLOSE
 * state. Show and Update both compare the zoom type with currentState: at MAX zoom a closed plate
 * with a quest opens, and below MAX an open plate closes. Opening and closing play the same
 * caption clip forward or backward at double speed, and a coroutine times the hide after closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Linq;

/// <summary>
/// クエスト詳細
/// </summary>
public class QuestTreeMapCellDetailPlate : QuestTreeMapCellViewBase
{
    /// <summary>
    /// 表示状態
    /// </summary>
    private enum State
    {
        OPEN,
        CLOSE
    }

    // 文字列を改行させる文字列
    private const string NEW_LINE_CODE = "\n";

    // タイトルが改行される文字の長さ
    private const int TITLE_LINE_MAX_COUNT = 10;

    // プレート表示の距離
    public const int VISIBLE_RANGE = 7;

    // プレートのサイズ
    private readonly Vector3 DEFAULT_PLATE_SIZE = new Vector3(0.01f, 0.01f, 1.0f);



    // プレートのクリップ名
    private const string ANIM_CLIP_NAME = "caption";


    //--- Inspector
    // プレートのルートオブジェクト
    [SerializeField]
    private GameObject plateRootGameObject;

    // プレートのアニメーション
    [SerializeField]
    private Animation openAnimation;

    // プレート全体のサイズを拡縮するオブジェクト
    [SerializeField]
    private GameObject animationRootGameObject;

    // クエスト名
    [SerializeField]
    private UILabel questTitleUiLabel;

    // お宝個数
    [SerializeField]
    private UILabel itemNumUiLabel;

    // お宝スプラトフォーム(素材)
    [SerializeField]
    private UISprite materialUiSprite;

    // お宝スプラトフォーム(消費アイテム)
    [SerializeField]
    private UISprite consumptionItemUiSprite;

    // ルートクエストのみ表示するパイロットorMSの立ち絵
    [SerializeField]
    private UITexture msOrPilotTexture;

    // 立ち絵フレーム(フレーム外の影の表示を切る為に使用)
    [SerializeField]
    private UISprite msOrPilotTexutreFrameUiSprite;
    //--- Inspector End

    // ズームコントローラ
    private QuestTreeMapZoomController zoomController;

    // 現在の状態
    private State currentState;

    // クエスト詳細が設定されたかどうか
    private bool isQuestDetailSet;


	private void Awake()
    {
    }

    private void Start()
    {
        if (zoomController == null)
        {
        }
    }

    /// <summary>
    /// Update polls the zoom level every frame, so the plate follows zoom changes without Show
    /// being called; currentState keeps the animation from restarting on each frame.
    /// </summary>
    private void Update()
    {
        if (zoomController != null)
        {
            // 最大
            if (zoomController.CurrentZoomType == QuestTreeMapZoomController.ZoomType.MAX && this.currentState == State.CLOSE && this.hasQuest)
            {
                // The labels are filled only on the first open; later opens reuse that text until
                // Show or SetQuestDetail rewrites it.
                if (!isQuestDetailSet)
                {
                    SetQuestDetail(cell.Quest);
                    OpenPlate();
                }
                else
                {
                    OpenPlate();
                }
            }
            // 最大以外
            else if (zoomController.CurrentZoomType != QuestTreeMapZoomController.ZoomType.MAX && this.currentState == State.OPEN)
            {
                ClosePlate();
            }
        }
    }


    private void OnDestroy()
    {
    }

    private static readonly string PREFAB_DIR = "Assets/Resources/Prefabs/Quest/QuestCellParts/";
    private static readonly string PREFAB_FILE_NAME = "quest_tree_plate_mission_caption.prefab";
    /// <summary>
    /// インスタンス生成
    /// </summary>
    /// <param name="rootTrans"></param>
    /// <returns></returns>
    public static QuestTreeMapCellDetailPlate Create(Transform rootTrans)
    {
        var layer = LayerMask.LayerToName(rootTrans.gameObject.layer);   // 親のレイヤーを取得
        var newGameObject = UIManager.Instantiate(PREFAB_DIR + PREFAB_FILE_NAME, layer, UIAnchor.Side.Center, rootTrans);

        var view = newGameObject.GetComponent<QuestTreeMapCellDetailPlate>();
        // Show and Update read this controller, so the plate is expected to be built through
        // Create.
        view.zoomController = SingletonBase<QuestTreeMapZoomController>.Instance;
        view.openAnimation.playAutomatically = false;   // 自動再生off
        view.currentState = State.CLOSE;    // 初期状態では閉じる
        view.SetVisible(false); // 最初は非表示
        view.isQuestDetailSet = false;  // 最初はクエスト詳細は設定されていない

        return view;
    }

    /// <summary>
    /// クエスト情報の表示更新
    /// </summary>
    public override void Show()
    {
        // Show always rewrites the detail text from the cell's quest, unlike Update, which fills
        // it only once.
        if (this.hasQuest)
        {
            this.SetQuestDetail(cell.Quest);

            // 最大
            if (zoomController.CurrentZoomType == QuestTreeMapZoomController.ZoomType.MAX && this.currentState == State.CLOSE)
            {
                OpenPlate();
            }
            // 最大以外
            else if (zoomController.CurrentZoomType != QuestTreeMapZoomController.ZoomType.MAX && this.currentState == State.OPEN)
            {
                ClosePlate();
            }
        }
        // クエスト情報がない場合はプレートを閉じる(ここが変更された場合を考慮して)
        else if (this.currentState == State.OPEN)
        {
            // Closing here covers a cell that lost its quest while the plate was open.
            ClosePlate();
        }
    }

    public override void SetCell(QuestTreeMapCell cell)
    {
        base.SetCell(cell);
    }

    /// <summary>
    /// クエスト詳細を与える
    /// </summary>
    /// <param name="detail"></param>
    public void SetQuestDetail(SSvQuest detail)
    {
        // 改行しないとかなりはみ出す名前の場合は見た目を考慮して改行
        if (detail.title.Length > TITLE_LINE_MAX_COUNT)
        {
            // A title longer than TITLE_LINE_MAX_COUNT is split at that index; for example, a
            // 13-character title becomes its first 10 characters, a line break from AppendLine,
            // and the last 3 characters. The second line is not split again.
            StringBuilder newTitle = new StringBuilder();
            newTitle.AppendLine(detail.title.Substring(0, TITLE_LINE_MAX_COUNT));
            newTitle.Append(detail.title.Substring(TITLE_LINE_MAX_COUNT, detail.title.Length - TITLE_LINE_MAX_COUNT));
            questTitleUiLabel.text = newTitle.ToString();
        }
        else
        {
            questTitleUiLabel.text = detail.title;
        }

        // 表示を切る(ルートの場合は立ち絵と置換するため)
        this.materialUiSprite.enabled = false;
        // Every icon is hidden first, so only the sprite chosen below is visible when the quest
        // changes.
        this.consumptionItemUiSprite.enabled = false;
        this.msOrPilotTexture.enabled = false;
        this.msOrPilotTexutreFrameUiSprite.enabled = false;

        QuestPrizeInfo firstPrize = null;

        SSvQuestPrize[] prizes = detail.prize;

        // 最初に見つかったお宝を表示
        if (prizes.Length > 0)
        {
            // The loop keeps the last prize it examined. If none is valid, firstPrize ends as the
            // last entry with IsPrize false, and the check below treats it as no prize. An empty
            // array leaves it null.
            foreach (SSvQuestPrize prize in prizes)
            {
                firstPrize = new QuestPrizeInfo(prize);

                // 有効なお宝が見つかった場合はループを抜ける
                if (firstPrize.IsPrize)
                {
                    break;
                }
            }
        }

        if (firstPrize != null && firstPrize.IsPrize)
        {
            itemNumUiLabel.text = firstPrize.Amount.ToString();

            // The atlas name picks which sprite shows the icon; any other atlas name leaves both
            // hidden while the amount label is still filled.
            switch (firstPrize.AtlasName)
            {
                case "item":   this.consumptionItemUiSprite.enabled = true;
                               this.consumptionItemUiSprite.spriteName = firstPrize.IconSpriteName;
                               break;

                case "icon_cmn":   this.materialUiSprite.enabled = true;
                               this.materialUiSprite.spriteName = firstPrize.IconSpriteName;
                               break;
            }
           
        }
        else
        {
            itemNumUiLabel.text = string.Empty;
        }

        this.isQuestDetailSet = true;

        // hasQuest is also set here, so a plate filled directly through this method opens on the
        // next MAX-zoom Update.
        this.hasQuest = true;
    }
    
    /// <summary>
    /// プレートを開く
    /// </summary>
    private void OpenPlate()
    {
        this.currentState = State.OPEN;

        // Rewind together with time 0 restarts the clip from its first frame, even if a close was
        // still playing.
        this.openAnimation.Rewind();

        AnimationState animState = openAnimation[ANIM_CLIP_NAME];

        // プレートを表示状態にする
        this.SetVisible(true);
        
        // 明示的DEFAULT_PLATE_SIZEに戻す（処理を入れないとプレートのサイズが狂う)
        this.animationRootGameObject.transform.localScale = DEFAULT_PLATE_SIZE;

        // Speed 2 plays the clip at double rate, and WrapMode.Once stops it at the last frame.
        animState.time          = 0.0f;
        animState.speed         = 2.0f;
        animState.wrapMode      = WrapMode.Once;
        
        this.openAnimation.Play();
    }

    /// <summary>
    /// プレートを閉じる
    /// </summary>
    private void ClosePlate()
    {
        this.currentState = State.CLOSE;
        this.openAnimation.Rewind();

        // The hide is scheduled before playback and waits animState.length - 0.1 seconds; for a
        // 1.0 second clip played backward at speed -2, the reverse ends after 0.5 seconds and the
        // plate is hidden at 0.9 seconds. If OpenPlate runs before then, currentState is OPEN and
        // the callback leaves the plate visible.
        AnimationState animState = openAnimation[ANIM_CLIP_NAME];

        // アニメーションが再生中かどうかのIsPlayingは特定条件で正しくない値をかえすためコルーチンで代替
        StartCoroutine(CallbackDelay(animState.length - 0.1f, () =>
        {
            if (this.currentState == State.CLOSE)
            {
                this.SetVisible(false);
            }
        }));
        
        // Starting at the clip end with a negative speed plays the opening animation in reverse.
        animState.time      = animState.length;
        animState.speed     = -2.0f;
        animState.wrapMode  = WrapMode.Once;

        this.openAnimation.Play();
    }

    /// <summary>
    /// 表示非表示を設定
    /// </summary>
    /// <param name="tf"></param>
    private void SetVisible(bool tf)
    {
        // Visibility is toggled on the root object, which also deactivates the animated child
        // while the plate is closed.
        this.plateRootGameObject.SetActive(tf);
    }

    private IEnumerator CallbackDelay(float delay, Action callback)
    {
        yield return new WaitForSeconds(delay);

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// 指定したフレーム数後にコールバックを返す
    /// </summary>
    /// <returns></returns>
    private IEnumerator CallbackEndOfFrame(int frame, Action callback)
    {
        // Counts end-of-frame yields; when frame is 0 or less, the callback runs at once, before
        // any yield.
        int f = 0;
        while (f < frame)
        {
            yield return new WaitForEndOfFrame();
            ++f;
        }

        if (callback != null)
        {
            callback();
        }
    }
}

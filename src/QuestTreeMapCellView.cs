/*
 * Builds and drives one quest cell on the map by owning its child views: the quest icon for the
 * cell category, the road, the clear and new marks, the alliance member plate and the detail
 * plate. Init and Refresh both run SetCell to compute the state flags, then CreateParts to create,
 * reuse or remove each child by those flags, then Show to let each existing child update itself.
 * The base class holds the cell and turns its IconState and the quest's complete flag into the
 * boolean flags that every child view reads. Cut-in and road animations are started from outside
 * and report back through callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// クエストのマップのセルゲームオブジェクト
/// </summary>
public class QuestTreeMapCellView : QuestTreeMapCellViewBase
{
    /// <summary>
    /// Bit values let members combine; for example, BASE_ICON | BONUS_ICON is 5.
    /// </summary>
    [Flags]
    public enum CellViewObjectType
    {
        NONE    = 0,
        BASE_ICON   = 1 << 0,
        UPPER_ICON  = 1 << 1,
        BONUS_ICON  = 1 << 2
    }

    // プレイヤーアイコンのアニメーションクリップ名
    private const string PLAYER_ICON_ANIM_CLIP_NAME = "quest_player";

    //--- インスペクタ
    // クエストセル
    [SerializeField]
    private Transform questCellRootTrans;

    // クリア演出
    [SerializeField]
    private Transform clearRootTrans;

    // New演出
    [SerializeField]
    private Transform newRootTrans;

    // ロード
    [SerializeField]
    private Transform roadRootTrans;

    /// <summary>
    /// Tap behaviour passed in by Init; this class only stores it and exposes it through
    /// CellBehaviour.
    /// </summary>
    private QuestTreeMapCellBehaviour cellBehaviour;
    
    // クエスト(デイリー)
    private QuestTreeMapNormalCellView questNormalIconView;

    // クエスト(デイリー以外)
    private QuestTreeMapBonusCellView questBonusIconView;

    // クエスト(超ボーナス)
    private QuestTreeMapAreaBonusCellView questAreaBonusIconView;
    
    // クリア表示
    private QuestTreeMapCellClearIconView clearIconView;

    // New表示
    private QuestTreeMapCellNewIconView newIconView;

    // ロード
    private QuestTreeMapRoadRootView roadRootView;

    // カットイン
    private QuestTreeMapCutIn questTreeMapCutIn;

    // パイロット単位のクエスト進行状態を表示する
    private QuestTreeMapPlayerPlate playerPlate;

    // アライアンス単位のクエスト進行状態を表示する
    private QuestTreeMapAllianceMemberPlate allianceMemberPlate;

    // クエスト詳細
    private QuestTreeMapCellDetailPlate questDetailPlate;

    /// <summary>
    /// 各動作の振る舞い(セルタップ限定)
    /// </summary>
    public QuestTreeMapCellBehaviour CellBehaviour
    {
        get
        {
            return this.cellBehaviour;
        }
    }

    public QuestTreeMapPlayerPlate PlayerPlate
    {
        set
        {
            this.playerPlate = value;
        }
        get
        {
            return this.playerPlate;
        }
    }
    
    private void Awake()
    {
        this.newIconView = null;
    }

    /// <summary>
    /// SetCell must run before CreateParts, because each create method decides from the flags
    /// SetCell sets.
    /// </summary>
    public void Init(QuestTreeMapCell cell, QuestTreeMapCellBehaviour behaviour)
    {
        this.cellBehaviour = behaviour;
        SetCell(cell);
        CreateParts();
        Show();
    }

    public void Refresh()
    {
        // Existing children get the current cell first. CreateParts then adds or removes children
        // whose conditions changed and sets the cell again on each one it keeps.
        this.UpdateCell(this.cell);

        CreateParts();
        Show();
    }

    public override void SetCell(QuestTreeMapCell cell)
    {
        base.SetCell(cell);
    }

    /// <summary>
    /// (アニメアリ)道進行描画の再生
    /// </summary>
    public void PlayAnimationProgressRoad(Action callback)
    {
        // Without a road the callback runs at once, so callers continue the same way whether or
        // not this cell has a road.
        if (roadRootView != null)
        {
            roadRootView.PlayProgressAnimation(callback);
        }
        else
        {
            callback();
        }
    }

    /// <summary>
    /// カットインの再生
    /// </summary>
    public void PlayCutIn(Action callback)
    {
        // The cut-in root is a singleton created on first use, and the cut-in is placed under the
        // anchor that matches the cell's RootType.
        if (SingletonBase<QuestTreeMapCutinRoot>.Instance == null)
        {
            QuestTreeMapCutinRoot.Create();
        }
        var rootTrans = SingletonBase<QuestTreeMapCutinRoot>.Instance.GetTransformByQuestTreeMapRoot(cell.RootType);
        
        // An existing cut-in is reused; when it finishes it is destroyed and the field cleared, so
        // the next call creates a fresh one.
        questTreeMapCutIn = questTreeMapCutIn ?? QuestTreeMapCutIn.Create(rootTrans);

        Action removeCutIn = () =>
        {
            Destroy(questTreeMapCutIn.gameObject);
            questTreeMapCutIn = null;

            // 終了時に呼ぶ
            if (callback != null)
            {
                callback();
            }
        };
        
        // The cut-in calls removeCutIn from its timed coroutine, so the caller's callback runs at
        // that moment too.
        questTreeMapCutIn.Play(cell.Quest.title, removeCutIn);
    }

    
    /// <summary>
    /// 道を全て光らせる
    /// </summary>
    /// <param name="isLight"></param>
    public void LightAllRoad(bool isLight)
    {
        if (roadRootView != null)
        {
            this.roadRootView.LightAllRoad(isLight);
        }
    }

    /// <summary>
    /// Each create method either builds its part once and reuses it, or removes the part and nulls
    /// the field when its condition no longer holds.
    /// </summary>
    private void CreateParts()
    {
        this.CreateCell();

        this.CreateRoad();

        this.CreateClearIcon();

        this.CreateNewIcon();

        this.CreateAllianceMemberInfo();
        
        this.CreateQuestDetailPlate();
    }

    /// <summary>
    /// 表示制御
    /// </summary>        
    public override void Show()
    {
        // Children not created for this cell are null and skipped.
        if (roadRootView != null)
        {
            roadRootView.Show();
        }

        if (questNormalIconView != null)
        {
            this.questNormalIconView.Show();
        }

        if (questBonusIconView != null)
        {
            this.questBonusIconView.Show();
        }

        if (questAreaBonusIconView != null)
        {
            this.questAreaBonusIconView.Show();
        }

        if (clearIconView != null)
        {
            this.clearIconView.Show();
        }

        if (newIconView != null)
        {
            this.newIconView.Show();
        }

        if (allianceMemberPlate != null)
        {
            this.allianceMemberPlate.Show();
        }

        if (questDetailPlate != null)
        {
            this.questDetailPlate.Show();
        }
    }

    // クエストセルにアライアンスメンバー情報をだすように考えたみたいだがもうその必要なないのでデットコードとなっている
    private void ShowMemberInfoOnCell(List<SSvMemberInQuest> memberList)
    {
    }

    // クエストセルに詳細情報をだすように考えたみたいだがもうその必要なないのでデットコードとなっている
    private void ShowDetailInfoOnCell(SSvQuest quest)
    {
    }

    /// <summary>
    /// セルの更新
    /// </summary>
    /// <param name="cell"></param>
    private void UpdateCell(QuestTreeMapCell cell)
    {
        // The detail plate is not updated here; CreateParts, which Refresh calls next, sets its
        // cell.
        this.SetCell(cell);

        if (questBonusIconView != null)
        {
            questBonusIconView.SetCell(cell);
        }

        if (questNormalIconView != null)
        {
            questNormalIconView.SetCell(cell);
        }

        if (questAreaBonusIconView != null)
        {
            questAreaBonusIconView.SetCell(cell);
        }

        if (roadRootView != null)
        {
            roadRootView.SetCell(cell);
        }

        if (clearIconView != null)
        {
            clearIconView.SetCell(cell);
        }

        if (newIconView != null)
        {
            newIconView.SetCell(cell);
        }

        if (allianceMemberPlate != null)
        {
            allianceMemberPlate.SetCell(cell);
        }

    }


    /// <summary>
    /// クエストアイコンの生成
    /// </summary>
    private void CreateCell()
    {
        // At most one quest icon view exists at a time: the branch for the category removes the
        // other two before creating or reusing its own. For NONE no branch runs, so an icon view
        // from an earlier category is kept.
        if (this.cell.Category == QuestTreeMapCell.CategoryType.BONUS)
        {
            if (this.questNormalIconView != null)
            {
                this.questNormalIconView.Remove();
                this.questNormalIconView = null;
            }
            if (this.questAreaBonusIconView != null)
            {
                this.questAreaBonusIconView.Remove();
                this.questAreaBonusIconView = null;
            }

            this.questBonusIconView = this.questBonusIconView ?? QuestTreeMapBonusCellView.Create(this.questCellRootTrans);

            this.questBonusIconView.SetCell(cell);
        }
        else if (this.cell.Category == QuestTreeMapCell.CategoryType.AREA_BONUS)
        {
            if (this.questNormalIconView != null)
            {
                this.questNormalIconView.Remove();
                this.questNormalIconView = null;
            }
            if (this.questBonusIconView != null)
            {
                this.questBonusIconView.Remove();
                this.questBonusIconView = null;
            }

            this.questAreaBonusIconView = this.questAreaBonusIconView ?? QuestTreeMapAreaBonusCellView.Create(this.questCellRootTrans);

            this.questAreaBonusIconView.SetCell(cell);
        }
        else if (this.cell.Category != QuestTreeMapCell.CategoryType.BONUS && this.cell.Category != QuestTreeMapCell.CategoryType.NONE)
        {
            if (this.questBonusIconView != null)
            {
                this.questBonusIconView.Remove();
                this.questBonusIconView = null;
            }
            if (this.questAreaBonusIconView != null)
            {
                this.questAreaBonusIconView.Remove();
                this.questAreaBonusIconView = null;
            }

            this.questNormalIconView = this.questNormalIconView ?? QuestTreeMapNormalCellView.Create(this.questCellRootTrans);

            this.questNormalIconView.SetCell(cell);
        }
    }

    /// <summary>
    /// 道の生成
    /// </summary>
    private void CreateRoad()
    {
        // With Road.None the road is removed, so PlayAnimationProgressRoad only calls back and
        // LightAllRoad does nothing for this cell.
        if (this.cell.Road != QuestTreeMapCell.RoadType.None)
        {
            this.roadRootView = this.roadRootView ?? QuestTreeMapRoadRootView.Create(this.transform);

            this.roadRootView.SetCell(cell);
        }
        else
        {
            if (this.roadRootView != null)
            {
                this.roadRootView.Remove();
                this.roadRootView = null;
            }
        }
    }
    
    /// <summary>
    /// クリアアイコンの生成
    /// </summary>
    private void CreateClearIcon()
    {
        // The clear mark needs both a cleared state and a quest; isClear can also come from the
        // quest's complete flag.
        if(this.isClear && this.hasQuest)
        {
            this.clearIconView = this.clearIconView ?? QuestTreeMapCellClearIconView.Create(this.clearRootTrans);

            this.clearIconView.SetCell(cell);
        }
        else
        {
            if (this.clearIconView != null)
            {
                this.clearIconView.Remove();
                this.clearIconView = null;
            }
        }
    }

    /// <summary>
    /// Newアイコンの生成
    /// </summary>
    private void CreateNewIcon()
    {
        // Requires the NEW state and a quest; the new view also hides the mark itself once the
        // cell is cleared.
        if (this.isNew && this.hasQuest)
        {
            this.newIconView = this.newIconView ?? QuestTreeMapCellNewIconView.Create(this.newRootTrans);

            this.newIconView.SetCell(cell);
        }
        else
        {
            if (this.newIconView != null)
            {
                this.newIconView.Remove();
                this.newIconView = null;
            }
        }
    }

    /// <summary>
    /// アライアンスメンバー情報クエスト詳細の生成
    /// </summary>
    private void CreateAllianceMemberInfo()
    {
        // アライアンスメンバー進行状況表示
        if (cell.NumberOfAllianceMember > 0)
        {
            // Created when at least one alliance member is on this cell, and removed when the
            // count is zero or less.
            this.allianceMemberPlate = this.allianceMemberPlate ?? QuestTreeMapAllianceMemberPlate.Create(this.transform);

            this.allianceMemberPlate.SetCell(cell);
        }
        else
        {
            if (this.allianceMemberPlate != null)
            {
                this.allianceMemberPlate.Remove();
                this.allianceMemberPlate = null;
            }
        }
    }
    
    /// <summary>
    /// クエスト詳細の生成
    /// </summary>
    private void CreateQuestDetailPlate()
    {
        bool isCanCreate = true;

        if (isCanCreate)
        {
            // The plate is created once and reused; it opens and closes itself from the zoom level
            // and from whether the cell has a quest.
            this.questDetailPlate = this.questDetailPlate ?? QuestTreeMapCellDetailPlate.Create(this.transform);

            this.questDetailPlate.SetCell(cell);
        }
        else
        {
            if (this.questDetailPlate != null)
            {
                this.questDetailPlate.Remove();
                this.questDetailPlate = null;
            }
        }
    }




    /// <summary>
    /// Waits in scaled time, then invokes the callback if it is not null.
    /// </summary>
    private IEnumerator CallBackDelay(float delay, Action callback)
    {
        yield return new WaitForSeconds(delay);

        if (callback != null)
        {
            callback();
        }
    }
}

/// <summary>
/// クエストのマップのセルゲームオブジェクトの親
/// </summary>
public abstract class QuestTreeMapCellViewBase : MonoBehaviour
{
    // 範囲外から戻った場合に保持しておく未選択の色
    protected readonly Color32 CLOSE_CELL_COLOR = new Color32(135, 135, 135, 255);

    // 範囲外から戻った場合に保持しておく選択の色
    protected readonly Color32 OPEN_CELL_COLOR = new Color32(255, 255, 255, 255);

    /// <summary>
    /// Current cell; SetCell must run before Show or UpdateState, because both read it.
    /// </summary>
    protected QuestTreeMapCell cell;

    /// <summary>
    /// These state flags are recomputed from scratch on every SetCell; child views read them in
    /// Show, and the parent reads them in its create methods.
    /// </summary>
    protected bool isOpen;
    protected bool isNew;
    protected bool isDark;
    protected bool isNewClear;
    protected bool isClear;
    protected bool isReward;
    protected bool isRewardReceived;
    protected bool isIconDark;
    protected bool hasQuest;

    /// <summary>
    /// 表示制御
    /// </summary>
    public abstract void Show();
    
    /// <summary>
    /// 状態に合わせて表示を変更する
    /// </summary>
    public virtual void UpdateState()
    {
        // Re-runs the virtual SetCell with the same cell, so a subclass override such as the clear
        // mark's effect reset also runs.
        this.SetCell(this.cell);
    }

    /// <summary>
    /// スプライトの変更などを行う
    /// </summary>
    public virtual void SetCell(QuestTreeMapCell cell)
    {
        // 各表示状態の初期化
        this.isOpen = false;
        // Every flag is cleared before the switch, so a state not listed below leaves all of them
        // false.
        this.isNew = false;
        this.isDark = false;
        this.isNewClear = false;
        this.isClear = false;
        this.isReward = false;
        this.isRewardReceived = false;
        this.isIconDark = false;
        this.hasQuest = false;

        this.cell = cell;

        // hasQuest depends only on whether the cell carries a quest, not on IconState.
        this.hasQuest = this.cell.Quest == null ? false : true;

        // LOCK is closed and dark. NORMAL and NEW are open, and NEW also sets isNew. CLEAR_REWARD
        // and CLEAR are cleared with a reward pending, and CLEAR_REWARD also sets isNewClear.
        // REWARD_RECEIVED is cleared, received and dark. isIconDark, set last, is true when the
        // cell is not open or is dark, so LOCK, REWARD_RECEIVED and unlisted states give true
        // while NORMAL gives false.
        switch (this.cell.IconState)
        {
            // クエスト閲覧不可、未開放
            case CellState.LOCK:
                {
                    this.isOpen             = false;
                    this.isNew              = false;
                    this.isDark             = true;
                    this.isClear            = false;
                    break;
                }
            // クエスト閲覧可能
            case CellState.NORMAL:
                {
                    this.isOpen             = true;
                    this.isNew              = false;
                    this.isDark             = false;
                    this.isClear            = false;
                    break;
                }
            // クエスト閲覧可能、new表示あり
            case CellState.NEW:
                {
                    this.isOpen             = true;
                    this.isNew              = true;
                    this.isDark             = false;
                    this.isClear            = false;
                    break;
                }
            // クエスト閲覧可能、クリア表示あり、クリア報酬あり、初クリア
            case CellState.CLEAR_REWARD:
                {
                    this.isOpen             = true;
                    this.isNew              = false;
                    this.isDark             = false;
                    this.isClear            = true;
                    this.isReward           = true;
                    this.isNewClear         = true;
                    break;
                }
            // クエスト閲覧可能、クリア表示あり、クリア報酬あり、クリア
            case CellState.CLEAR:
                {
                    this.isOpen             = true;
                    this.isNew              = false;
                    this.isDark             = false;
                    this.isClear            = true;
                    this.isReward           = true;
                    break;
                }
            // クエスト閲覧可能、クリア表示あり、クリア報酬済み、クリア
            case CellState.REWARD_RECEIVED:
                {
                    this.isOpen             = true;
                    this.isNew              = false;
                    // Received cells are drawn dark even though they are open.
                    this.isDark             = true;
                    this.isClear            = true;
                    this.isRewardReceived   = true;
                    break;
                }
        }

        SSvQuest quest = this.cell.Quest;
        // A nonzero complete flag marks the cell cleared whatever its IconState; for example, a
        // NEW cell whose quest is completed gets isClear true.
        if (quest != null && quest.complete_flg != 0)
        {
            this.isClear = true;
        }

        // クエストセルの濃淡
        this.isIconDark = this.isOpen == false || this.isDark == true;
    }

    /// <summary>
    /// 自分を削除する
    /// </summary>
    public virtual void Remove()
    {
        // Destroys the whole GameObject; the owner also nulls its reference, as the create methods
        // do.
        Destroy(this.gameObject);
    }
}

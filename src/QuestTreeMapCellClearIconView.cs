/*
 * Shows the clear mark for a quest cell and plays one-time clear and prize effects on top of it.
 * The parent cell view creates it with Create under its clear anchor, passes it a cell through
 * SetCell, and then calls Show. SetCell destroys any effect objects left from the previous cell
 * before the base class recomputes the state flags, so Show starts from a fresh set. For a first
 * clear whose effect is not yet recorded in local storage, Show plays the effects, waits, records
 * the group id and calls itself again. That second call then takes the prize branch or the plain
 * branch.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// クエストツリーのマップのセルのクリアアイコン
/// </summary>
public class QuestTreeMapCellClearIconView : QuestTreeMapCellViewBase
{
    // クリア演出アニメーション
    [SerializeField]
    private GameObject clearEffectAnimationPrefab;

    // クリア演出の葉っぱ
    [SerializeField]
    private GameObject clearEffectParticlePrefab;

    // お宝演出
    [SerializeField]
    private GameObject prizeEffectParticlePrefab;

    // クリアのマーク([完了]で使われている蛇のおみくじのアイコン
    [SerializeField]
    private UISprite clearSprite;
    
    //--- 内部的に使っているもの
    // クリアエフェクトのアニメーション
    private Animation clearEffectAnimation;

    // クリアエフェクトのパーティクル(葉っぱ)
    private ParticleSystem clearEffectPartcile;
    
    // お宝エフェクトのパーティクルシステム
    private ParticleSystem prizeParticle;

    // 描画するレイヤー
    private string layer;

    private static readonly string PREFAB_DIR = "Assets/Resources/Prefabs/Quest/QuestCellParts/";
    private static readonly string ROOT_PREFAB_NAME = "clear_cell_root.prefab";


	/// <summary>
	/// Show is the only place that turns this sprite back on, either after the first-clear delay or
	/// from isClear.
	/// </summary>
	private void Awake()
    {
        // クリア時のエフェクトなどで邪魔となるので非表示にしておく
        clearSprite.enabled = false;
	}

    /// <summary>
    /// プレハブから生成
    /// </summary>
    /// <returns></returns>
    public static QuestTreeMapCellClearIconView Create(Transform rootTrans)
    {
        // The layer name comes from the parent, so the instantiated prefab renders on the same
        // layer as the cell it is attached to.
        var layer = LayerMask.LayerToName(rootTrans.gameObject.layer);   // 親のレイヤー名を取得
        var newGameObject = UIManager.Instantiate(PREFAB_DIR + ROOT_PREFAB_NAME, layer, UIAnchor.Side.Center, rootTrans);
        var view = newGameObject.GetComponent<QuestTreeMapCellClearIconView>();

        return view;
    }


    /// <summary>
    /// Effect objects belong to the previous cell's state, so they are destroyed and their fields
    /// nulled before base.SetCell recomputes the flags; Show then recreates only what the new state
    /// needs.
    /// </summary>
    public override void SetCell(QuestTreeMapCell cell)
    {
        if (clearEffectAnimation != null)
        {
            Destroy(clearEffectAnimation.gameObject);

            clearEffectAnimation = null;
        }

        if (clearEffectPartcile != null)
        {
            Destroy(clearEffectPartcile.gameObject);

            clearEffectPartcile = null;
        }

        // 残ってたらリセット
        if (prizeParticle != null)
        {
            Destroy(prizeParticle.gameObject);

            prizeParticle = null;
        }

        base.SetCell(cell);
    }

    /// <summary>
    /// アイコンの表示モード変更
    /// </summary>
    public override void Show()
    {
        // Until the first connection has completed nothing changes, so the sprite keeps whatever
        // visibility it had, which is hidden after Awake.
        if (!SingletonBase<QuestMain>.Instance.IsCompletedFirstConnection)
        {
            return;
        }

        this.layer = LayerMask.LayerToName(this.gameObject.layer);

        // The played flag is stored per quest group id, so the first-clear effect plays once per
        // group even if this view is recreated.
        bool isPlayedClearEffect = QuestTreeMapLocalStrage.IsPlayedClearEffectQuest(this.cell.GroupId);

        // 初クリアかつ演出を再生していない
        if (this.cell.IsCompleted && this.isNewClear && !isPlayedClearEffect)
        {
            // Effect objects are created lazily and reused if Show runs again before SetCell
            // destroys them.
            if (this.clearEffectAnimation == null)
            {
                GameObject go = UIManager.Instantiate(clearEffectAnimationPrefab, layer, UIAnchor.Side.Center, transform);
                this.clearEffectAnimation = go.GetComponent<Animation>();
            }

            if (this.clearEffectPartcile == null)
            {
                GameObject go = UIManager.Instantiate(clearEffectParticlePrefab, layer, UIAnchor.Side.Center, transform);
                this.clearEffectPartcile = go.GetComponent<ParticleSystem>();
            }

            this.clearEffectAnimation.Play();
            this.clearEffectPartcile.Play();

            // The wait is taken from the animation's clip, not from the particle system.
            float timeDelay = this.clearEffectAnimation.clip.length;

            // The callback fires one second after the clip length; for example, a 2.0 second clip
            // gives a 3.0 second wait. The group id is saved before Show is called again, which
            // keeps the second Show out of this branch.
            this.StartCoroutine(DelayCallBack(timeDelay + 1.0f, () =>
                {
                    QuestTreeMapLocalStrage.SavePlayeddClearEffectGroupId(this.cell.GroupId);

                    this.clearSprite.enabled = true;

                    this.Show();
                }));
        }
        // お宝演出
        else if (this.isReward && !this.isRewardReceived)
        {
            // A reward is not yet received: the mark is drawn in full white, and a prize particle
            // stays alive until the state changes or SetCell runs.
            this.clearSprite.enabled = this.isClear;

            this.clearSprite.color = OPEN_CELL_COLOR;

            // 生成されていなかったら生成
            if (prizeParticle == null)
            {
                GameObject go = UIManager.Instantiate(prizeEffectParticlePrefab, layer, UIAnchor.Side.Center, transform);
                prizeParticle = go.GetComponent<ParticleSystem>();
            }
        }
        // エフェクトを再生しない
        else
        {
            // No effect applies: the mark is grayed with CLOSE_CELL_COLOR and leftover particles
            // are destroyed, while the clear animation object stays until the next SetCell.
            this.clearSprite.enabled = this.isClear;

            this.clearSprite.color = CLOSE_CELL_COLOR;

            if (this.clearEffectPartcile != null)
            {
                Destroy(this.clearEffectPartcile.gameObject);

                this.clearEffectPartcile = null;
            }

            // 残ってたらリセット
            if (prizeParticle != null)
            {
                Destroy(prizeParticle.gameObject);

                prizeParticle = null;
            }
        }
    }

    /// <summary>
    /// 指定した秒数後にコールバックを返す
    /// </summary>
    /// <returns></returns>
    private IEnumerator DelayCallBack(float delay, Action callback)
    {
        // WaitForSeconds uses scaled time, so the delay stretches or pauses with Time.timeScale.
        yield return new WaitForSeconds(delay);

        if (callback != null)
        {
            callback();
        }
    }
}

/*
 * Plays the quest clear cut-in: an animation plus fading title labels that show the quest name
 * between a localized prefix and suffix. Awake leaves it inactive, with blank labels and disabled
 * tweens. Play stores the finish callback, restarts the animation, writes the title to every
 * label, restarts the tweens, and schedules the callback in a coroutine timed from the clip
 * length.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// クエストセルタップ時の演出(クリアカットイン演出)
/// </summary>
public class QuestTreeMapCutIn : MonoBehaviour
{
    private const string ANIM_NAME = "clear_quest";     // 再生アニメーション名
    private const float  ANIM_SPEED = 1.0f;             // 再生速度
    private const float  CALLBACK_OFFSET = -1.8f;       // コールバック発火の最後からのオフセット時間
    
    [SerializeField]
    private Animation cutInAnimation;   // カットイン演出

    [SerializeField]
    private TweenAlpha[] titleTweenAlphaArray;          // タイトル名の演出

    [SerializeField]
    private UILabel[] titleUILableArray;                // タイトル名のLabel
    
    private Action onFinished;                          // 再生終了時に呼び出されるコールバック

    [SerializeField]
    private bool isPlayed;                              // 再生したかどうか

    private static readonly string PREFAB_DIR = "Assets/Resources/Prefabs/Quest/QuestCellParts/";
    private static readonly string PREFAB_FILE_NAME = "quest_tree_map_cut_in.prefab";

    private static readonly string TITLE_PREFIX_LOCALIZE_KEY = "QUEST_CLEAR_EFFECT_TITLE_PREFIX";      // タイトルの挿入文字列の頭部テキストのlocalizeキー
    private static readonly string TITLE_SUFIX_LOCALIZE_KEY = "QUEST_CLEAR_EFFECT_TITLE_SUFIX";        // タイトルの挿入文字列の後部テキストのlocalizeキー


	private void Awake()
    {
        // Autoplay is off and the animation object is inactive, so nothing shows until Play.
        this.cutInAnimation.playAutomatically = false;
        this.cutInAnimation.gameObject.SetActive(false);

        foreach (TweenAlpha tweenAlpha in this.titleTweenAlphaArray)
        {
            tweenAlpha.enabled = false;
        }

        foreach (UILabel uiLabel in this.titleUILableArray)
        {
            uiLabel.text = string.Empty;
        }
	}

	private void Start()
    {
	}
	
	private void Update()
    {
        // isPlayed is cleared on the frame after it is set, so it stays true for at most one
        // Update.
        if (this.isPlayed)
        {
            this.isPlayed = false;
        }
	}


	private void OnDestroy()
    {
	}

    /// <summary>
    /// プレハブから生成
    /// </summary>
    /// <returns></returns>
    public static QuestTreeMapCutIn Create(Transform rootTrans)
    {
        var layer = LayerMask.LayerToName(rootTrans.gameObject.layer);   // 親のレイヤー名を取得
        var newGameObject = UIManager.Instantiate(PREFAB_DIR + PREFAB_FILE_NAME, layer, UIAnchor.Side.Center, rootTrans);

        return newGameObject.GetComponent<QuestTreeMapCutIn>();
    }

    /// <summary>
    /// タイトルの設定
    /// </summary>
    /// <param name="title"></param>
    public void SetTitle(string title)
    {
        // 改行が入ってると後ろ側の文字が位置合わせられないので改行を除去
        string cutTitle = title.Replace("\r", string.Empty);    // PC版改行コード除去
        cutTitle = cutTitle.Replace("\n", string.Empty);        // Mac版改行コード除去

        // Line breaks are removed first, so a title such as "A\r\nB" becomes "AB"; the same
        // combined text goes to every label in the array.
        var titleText = Localization.Localize(TITLE_PREFIX_LOCALIZE_KEY) + cutTitle + Localization.Localize(TITLE_SUFIX_LOCALIZE_KEY);

        foreach (UILabel uiLabel in this.titleUILableArray)
        {
            uiLabel.text = titleText;
        }
    }
    
    /// <summary>
    /// 演出再生
    /// </summary>
    public void Play(string title, Action onFinished)
    {
        // 再生終了時に呼び出すコールバック関数
        this.onFinished = onFinished;
        
        // 再生するアニメの指定 
        this.cutInAnimation.gameObject.SetActive(true);
        this.cutInAnimation.Rewind();
        this.cutInAnimation.Play();

        // アニメ速度
        AnimationState clipState = cutInAnimation[ANIM_NAME];
        // The callback fires CALLBACK_OFFSET seconds relative to the clip end: a 4.0 second clip
        // calls onFinished after 2.2 seconds, while the animation is still playing. The wait is
        // taken from the default clip, and the speed is set on the clear_quest state after Play
        // has started.
        clipState.speed     = ANIM_SPEED;

        // ディレイコールを開始
        StartCoroutine(Delay(this.cutInAnimation.clip.length + CALLBACK_OFFSET, onFinished));
        
        this.SetTitle(title);

        foreach (TweenAlpha tweenAlpha in this.titleTweenAlphaArray)
        {
            // Reset returns each tween to its start before it plays forward, so repeated Play
            // calls fade in from the beginning.
            tweenAlpha.Reset();
            tweenAlpha.enabled = true;
            tweenAlpha.Play(true);
        }

    }

    /// <summary>
    /// ディレイコール
    /// </summary>
    /// <param name="delay"></param>
    /// <param name="action"></param>
    /// <returns></returns>
    private IEnumerator Delay(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);

        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// 再生した
    /// </summary>
    private void OnFinishedPlay()
    {
        // Calls the onFinished that Play stored, if one was set.
        if (this.onFinished != null)
        {
            this.onFinished();
        }
    }
}

/*
 * Fills a quest details dialog from an SSvQuest and, when the window closes, notifies
 * FinishedDelegate and clears the bingo_details UI group. The OK button closes through WindowBase,
 * so closing by OK reaches the same cleanup as any other close routed through WindowBase.
 */
using System;
using UnityEngine;

/// <summary>ビンゴお題ダイアログ</summary>
public class BingoDetailsWindow : MonoBehaviour
{
    /// <summary>WindowBaseコンポーネント</summary>
    public WindowBase WindowBase;

    /// <summary>お題のタイトルラベル</summary>
    public GameObject SubtitleLabel;

    /// <summary>条件テキスト</summary>
    public GameObject ContentLabel;

    /// <summary>進行度テキスト</summary>
    public GameObject ContentPointLabel;

    /// <summary>未達成ゲイジ</summary>
    public GameObject ContentPlateNotCompletedSprite;

    /// <summary>達成済みゲイジ</summary>
    public GameObject ContentPlateCompletedSprite;

    /// <summary>お題の詳細テキスト</summary>
    public GameObject DetailsLabel;

    /// <summary>閉じるボタン</summary>
    public GameObject CloseButton;

    /// <summary>OKボタン</summary>
    public GameObject OKButton;

    /// <summary>ダイアログが閉じられた時に通知するデリゲート</summary>
    public Action FinishedDelegate { get; set; }

    /// <summary>
    /// Write-only; only the first condition is shown, so a quest whose condition array is empty
    /// throws here.
    /// </summary>
    public SSvQuest Quest { set {

        // タイトル
        SubtitleLabel.GetComponent<UILabel>().text = value.title;

        // お題の詳細テキスト
        DetailsLabel.GetComponent<UILabel>().text = value.desc;

        // 進行度表示
        var condition = value.condition[0];
            
        // 条件テキスト
        ContentLabel.GetComponent<UILabel>().text = condition.msg;

        // 進行度テキスト
        ContentPointLabel.GetComponent<UILabel>().text = condition.prg;

        // クリアゲイジ
        if (condition.clear > 0)
        {
            // Exactly one gauge is active: clear above zero shows the completed plate, zero or
            // below shows the uncompleted one.
            ContentPlateCompletedSprite.SetActive(true);
            ContentPlateNotCompletedSprite.SetActive(false);
        }
        else
        {
            ContentPlateCompletedSprite.SetActive(false);
            ContentPlateNotCompletedSprite.SetActive(true);
        }

    } }

    private void Start()
    {
        // ダイアログ消去時
        WindowBase.ClosedDelegate = (windowBase) =>
        {
            // The caller is notified before the group is cleared.
            if (FinishedDelegate != null) FinishedDelegate();

            UIManager.ClearGroup("bingo_details");
        };

        // OKボタン
        UIEventListener.Get(OKButton).onClick += (go) => WindowBase.Close();
    }
}

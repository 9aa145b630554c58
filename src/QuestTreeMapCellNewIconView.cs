/*
 * Shows the NEW mark on a quest cell that is open but not yet cleared. The parent cell view
 * creates it with Create under its new anchor, passes the cell through SetCell, and then calls
 * Show.
 */
using UnityEngine;

/// <summary>
/// クエストのマップのセルの最初期状態表示マーク
/// </summary>
public class QuestTreeMapCellNewIconView : QuestTreeMapCellViewBase
{
    // NEWアイコン(開始クエスト)
    [SerializeField]
    private UISprite newSprite;

    // TweenAlpha
    [SerializeField]
    private TweenAlpha tweenAlpha;

    private static readonly string PREFAB_DIR = "Assets/Resources/Prefabs/Quest/QuestCellParts/";
    private static readonly string PREFAB_FILE_NAME = "new_icon.prefab";


	private void Awake()
    {
        // Newはリソースから非表示で持っていいるので最初に見せる必要はない
        this.newSprite.enabled = false;
	}

    /// <summary>
    /// プレハブから生成
    /// </summary>
    /// <returns></returns>
    public static QuestTreeMapCellNewIconView Create(Transform rootTrans)
    {
        var layer = LayerMask.LayerToName(rootTrans.gameObject.layer);   // 親のレイヤー名を取得
        var newGameObject = UIManager.Instantiate(PREFAB_DIR + PREFAB_FILE_NAME, layer, UIAnchor.Side.Center, rootTrans);
        var view = newGameObject.GetComponent<QuestTreeMapCellNewIconView>();

        return view;
    }

    /// <summary>
    /// アイコンの表示モード変更
    /// </summary>
    public override void Show()
    {
        if (SingletonBase<QuestMain>.Instance.IsCompletedFirstConnection)
        {
            // isClear can be true even in the NEW state when the quest's complete flag is set, so
            // this check hides the mark for such cells.
            this.newSprite.enabled = (this.isNew && !this.isClear);
        }
        else
        {
            this.newSprite.enabled = false;
        }
    }
}

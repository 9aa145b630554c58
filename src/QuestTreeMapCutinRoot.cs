/*
 * Provides the singleton parent for cut-ins, with three anchor transforms for the upper, main and
 * bottom parts of the quest tree. Create instantiates its prefab on the overlay layer without a
 * parent transform, and GetTransformByQuestTreeMapRoot returns the anchor that matches a root
 * type.
 */
using UnityEngine;

/// <summary>
/// クエストのツリーのnearViewポジション
/// </summary>
public class QuestTreeMapCutinRoot : SingletonBase<QuestTreeMapCutinRoot>
{
    [SerializeField]
    private Transform upperRootTransform;

    [SerializeField]
    private Transform mainRootTransform;

    [SerializeField]
    private Transform bottomRootTransform;

    private static readonly string PREFAB_DIR = "Assets/Resources/Prefabs/Quest/QuestCellParts/";
    private static readonly string PREFAB_FILE_NAME = "quest_tree_map_cut_in_root.prefab";

    private static readonly string LAYER_NAME = "overlay";


	private void Start()
    {
	}
	
	private void Update()
    {
	}

    /// <summary>
    /// 生成
    /// </summary>
    /// <returns></returns>
    public static QuestTreeMapCutinRoot Create()
    {
        // Only the layer name and anchor side are passed, with no parent transform, unlike the
        // cell parts, which are created under a given root.
        var newGameObject = UIManager.Instantiate(PREFAB_DIR + PREFAB_FILE_NAME, LAYER_NAME, UIAnchor.Side.Center);

        return newGameObject.GetComponent<QuestTreeMapCutinRoot>();
    }

    /// <summary>
    /// 親オブジェクトの取得
    /// </summary>
    /// <returns></returns>
    public Transform GetTransformByQuestTreeMapRoot(QuestTreeMapRoot.RootType rootType)
    {
        switch (rootType)
        {
            case QuestTreeMapRoot.RootType.Upper:
            {
                return this.upperRootTransform;
            }
            case QuestTreeMapRoot.RootType.Main:
            {
                return this.mainRootTransform;
            }
            case QuestTreeMapRoot.RootType.Bottom:
            {
                return this.bottomRootTransform;
            }
            // Any other root type falls back to the main anchor.
            default:
            {
                return this.mainRootTransform;
            }
        }
    }

    /// <summary>
    /// 削除
    /// </summary>
    public void Remove()
    {
    }
}

/*
 * Entry singleton for the repair tutorial scene. On awake it sets the SimMain mask to all bits and
 * starts BuildScene. BuildScene waits for SceneManager, then creates the compose screen's roots,
 * drag view, view, guide mask and guide layer inside a UIManager group. It then waits for
 * isCompleteConnect before reading the list response and attaching the controller.
 * isCompleteConnect is the only state that SendCompleteConnect, SendCompleteFadeout and BuildScene
 * share.
 */
using System.Collections;
using UnityEngine;

public class TutorialRepairMain : SingletonBase<TutorialRepairMain>
{
    public static readonly string groupName = "tutorial_repair_main";

    private bool isCompleteConnect = false;

    TutorialRepairDataModel dataModel;

    protected override void OnSingletonAwake()
    {
        // -1L sets every bit of the mask.
        SimMain.Instance.SetMask(-1L);

        isCompleteConnect = false;
        StartCoroutine(BuildScene());
    }

    protected override void OnSingletonDestroy()
    {
        // メモリリークしてしまう可能性があるので解放されるタイミングでとめておく
        if (dataModel != null && dataModel.IsConnecting)
        {
            dataModel.Abort();
        }
    }

    private void SendCompleteFadein()
    {

    }

    private void SendCompleteConnect()
    {
        isCompleteConnect = true;
    }

    private void SendCompleteAssetBundle()
    {

    }

    private void SendCompleteFadeout()
    {
        isCompleteConnect = false;
        TutorialManager.RemoveGuide();
        TutorialManager.RemoveFinger();
        UIManager.ClearGroup(groupName);
        ModalDialog.ClearAllDialog();
    }

    private IEnumerator BuildScene()
    {
        while (SceneManager.Instance == null)
        {
            yield return null;
        }

        UnitComposeView view = null;
        AuxRoot2d aux0 = null;
        AuxRoot2d aux1 = null;
        AuxRoot2d aux2 = null;
        AuxRoot2d aux3 = null;
        AuxRoot2d aux4 = null;
        DragDropView dragView = null;

        UIWidget guideMask = null;
        TutorialRepairGuideLayer guideLayer = null;

        UIManager.BeginGroup(TutorialRepairMain.groupName);

        Transform title = BgCommon.Create(BgCommon.ButtonNumDef.THREE).transform.FindChild("anc_top_left");
        // The top-left anchor of the common background is hidden if it exists.
        if (title != null)
        {
            title.gameObject.SetActive(false);
        }

        aux0 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux0_root_2d.prefab").GetComponent<AuxRoot2d>();
        aux1 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux1_root_2d.prefab").GetComponent<AuxRoot2d>();
        aux3 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux3_root_2d.prefab").GetComponent<AuxRoot2d>();
        aux4 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/unit_list_root_2d.prefab").GetComponent<AuxRoot2d>();
        dragView = UIManager.InstantiatePanel("Assets/Resources/Prefabs/View/drag_drop.prefab", "ui").GetComponent<DragDropView>();
        //位置がちょっとずれているため
        dragView.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
        view = UIManager.Instantiate("Assets/Resources/Prefabs/Unit/Compose/unit_compose.prefab", "ui_back", UIAnchor.Side.Center).GetComponent<UnitComposeView>();

        guideMask = UIManager.Instantiate("Assets/Resources/Prefabs/Unit/Tutorial/guide_mask.prefab", "ui_back", UIAnchor.Side.Center).GetComponent<UIWidget>();
        guideLayer = UIManager.InstantiatePanel("Assets/Resources/Prefabs/CardDetail/Tutorial/guide_layer.prefab", "ui_fore").GetComponent<TutorialRepairGuideLayer>();

        // Everything created since BeginGroup belongs to groupName, which SendCompleteFadeout
        // later clears in one call.
        UIManager.EndGroup();

        view.Setup(aux0, aux1, aux2, aux3, aux4, dragView);

        // The coroutine waits here, checking once per frame, until SendCompleteConnect sets the
        // flag.
        while (isCompleteConnect == false)
        {
            yield return null;
        }

        var response = ConnectManager.Response<Tutorial2UnitListViewResponse>();
        // With a null response, no data model or controller is created and the built screen stays
        // without tutorial wiring.
        if (response != null)
        {
            dataModel = new TutorialRepairDataModel(response);
            TutorialRepairController controller = gameObject.AddComponent<TutorialRepairController>();
            controller.Setup(dataModel, view, guideMask, guideLayer);

            //先頭のソート条件が反映されない問題から一方的に名前だけセット
            Transform rootNode = view.transform;
            Transform sortItem = rootNode.FindChild("sort_select/txt_rarity");
            if (sortItem != null)
            {
                UILabel sortItemName = sortItem.GetComponent<UILabel>();
                // The first sort entry's Item1 selects the item label and Item2 the order label;
                // this needs MSSortList to have at least one entry.
                sortItemName.text = dataModel.MSSortItemLabel[dataModel.MSSortList[0].Item1];
            }
            Transform sortOrder = rootNode.FindChild("sort_select/txt_order");
            if (sortOrder != null)
            {
                UILabel sortOrderName = sortOrder.GetComponent<UILabel>();
                sortOrderName.text = dataModel.SortOrderLabel[dataModel.MSSortList[0].Item2];
            }

        }
    }
}

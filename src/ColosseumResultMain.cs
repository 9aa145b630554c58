/*
 * Builds the arena result scene and hands it to a controller once the server data has arrived. On
 * singleton awake it starts BuildScene, which waits for the SceneManager instance, creates the
 * background and result view inside one UI group, then waits for the connect callback before
 * building ColosseumResultDataModel from the response and attaching ColosseumResultController. The
 * fade-out callback stops that coroutine, resets the connect flag and clears the group and
 * dialogs, and destruction aborts a request still in progress.
 */
using System.Collections;
using UnityEngine;

public class ColosseumResultMain : SingletonBase<ColosseumResultMain>
{
    #region Constants
    /// <summary>
    /// Used both to open the group in BuildScene and to clear it in SendCompleteFadeout, so
    /// everything built there is removed by name.
    /// </summary>
    public static readonly string groupName = "colosseum_result_main";
    #endregion

    #region Members
    private bool isCompleteConnect;

    private ColosseumResultDataModel m_DataModel;
    #endregion

    #region MonoBehaviour Functions
    protected override void OnSingletonAwake()
    {
        isCompleteConnect = false;
        // Started by name so that StopCoroutine("BuildScene") in SendCompleteFadeout can stop it.
        StartCoroutine("BuildScene");
    }

    protected override void OnSingletonDestroy()
    {
        if (m_DataModel != null && m_DataModel.IsConnecting)
        {
            m_DataModel.Abort();
        }
    }
    #endregion

    #region Fade CallBack Function
    void SendCompleteFadein()
    { }

    /// <summary>
    /// The only place that sets the flag which releases the second wait in BuildScene.
    /// </summary>
    void SendCompleteConnect()
    {
        isCompleteConnect = true;
    }

    void SendCompleteAssetBundle()
    { }

    void SendCompleteFadeout()
    {
        StopCoroutine("BuildScene");

        // Reset so a later run of BuildScene waits for a fresh connect.
        isCompleteConnect = false;

        UIManager.ClearGroup(groupName);
        ModalDialog.ClearAllDialog();

        CardUtils.CloseDetailWindow();
    }
    #endregion

    #region Send Message Back Function
    void SendMessageBack()
    {
        SceneManager.BackScene();
    }
    #endregion

    #region Private Methods
    IEnumerator BuildScene()
    {
        while (SingletonBase<SceneManager>.Instance == null)
            yield return null;

        UIManager.BeginGroup(groupName);

        // 背景
        var bg = BgCommon.Create("Assets/Resources/Prefabs/Colosseum/portal_bg.prefab", BgCommon.ButtonNumDef.TWO);
        var bgRoot = bg.transform;
        // The background's top-left title and earth children are hidden when present; a missing
        // child is skipped.
        var title = bgRoot.FindChild("anc_top_left");
        if (title != null)
            title.gameObject.SetActive(false);

        var earth = bgRoot.FindChild("earth");
        if (earth != null)
            earth.gameObject.SetActive(false);

        // リザルト
        var prefabPath = "Assets/Resources/Prefabs/Colosseum/result.prefab";
        var view = UIManager.Instantiate(prefabPath, "ui").GetComponent<ColosseumResultView>();

        UIManager.EndGroup();

        // Scene objects are already built at this point; only the data hookup waits for the
        // connection.
        while (!isCompleteConnect)
            yield return null;

        var response = ConnectManager.Response<EventArenaLastSortieResultResponse>();
        // With no response, no data model or controller is created and the view stays without
        // data.
        if (response != null)
        {
            // データモデルの作成
            m_DataModel = new ColosseumResultDataModel(response);
            var controller = this.gameObject.AddComponent<ColosseumResultController>();
            controller.Setup(m_DataModel, view);
        }
    }
    #endregion
}

/*
 * Shows one equipped skill of a mobile suit in a modal window and lets the user close it, delete
 * the skill on the server, or hand it off for composition. OnSingletonAwake builds the panel once,
 * wires the three buttons and registers close on the WindowBase closed event. Initialize must then
 * be called to store the suit id, skill id and slot and to open the window. The delete and compose
 * buttons are hidden when their callbacks are null. Each button path ends in WindowBase.Close, and
 * close then calls the caller's close callback and removes this window's scene.
 */
using UnityEngine;

/// <summary>
/// 機動戦士　スキル情報の単体表示
/// </summary>
public class MobileSuitSkillDetailWindow :SingletonBase<MobileSuitSkillDetailWindow>
{
    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="mobileSuitUniqId">機動戦士ユニーク</param>
    /// <param name="skill">情報</param>
    /// <param name="skillPos">装着位置。0スタート</param>
    /// <param name="closeAction">ウィンドウ閉じ通知 引数は無し</param>
    /// <param name="deleteAction">削除アクション 有れば削除ボタンが表示される 削除完了後があるので引数にレスポンスが返ってくる</param>
    /// <param name="ComposeAction">合成アクション　有れば合成ボタンが表示される  引数に合成する位置と、機動戦士ユニークが来る。呼ぶのはウィンドウ閉じる時</param>
    public void Initialize(long mobileSuitUniqId, SSvMobileSuitSkill skill, int skillPos,
        System.Action closeAction, System.Action<ServerWebResponse> deleteAction, System.Action<int, long> ComposeAction = null)
    {
        // Callbacks and ids are kept in fields because the button handlers run later and read them
        // from there; only the master id is kept from skill.
        m_CloseAction = closeAction;
        m_DeleteAction = deleteAction;
        m_ComposeAction = ComposeAction;
        m_UniqId = mobileSuitUniqId;
        m_SkillId = skill.id;
        m_SkillPos = skillPos;

        // The view renders the passed skill; the window itself keeps no reference to it.
        m_View.Initialize(skill);

        // A null callback hides the matching button, so the user cannot reach a handler that would
        // invoke a null delegate.
        if (m_DeleteAction == null)
        {
            m_DeleteButton.SetActive(false);
        }
        if (m_ComposeAction == null)
        {
            m_ComposeButton.SetActive(false);
        }

        // Opening comes last so the view content and button visibility are already set when the
        // window appears.
        m_WindowBase.Open();
    }

    /// <summary>
    /// 閉じるアクション
    /// </summary>
    private System.Action m_CloseAction;
    /// <summary>
    /// 削除アクション 
    /// </summary>
    private System.Action<ServerWebResponse> m_DeleteAction;
    /// <summary>
    /// 合成アクション
    /// </summary>
    private System.Action<int,long> m_ComposeAction;

    /// <summary>
    /// ユニークID
    /// </summary>
    private long m_UniqId;
    /// <summary>
    /// スキルマスタId
    /// </summary>
    private int m_SkillId;
    /// <summary>
    /// 表示View
    /// </summary>
    private MobileSuitSkillDetailView m_View;


    /// <summary>
    /// 削除ボタン
    /// </summary>
    private GameObject m_DeleteButton;
    /// <summary>
    /// 合成ボタン
    /// </summary>
    private GameObject m_ComposeButton;

    /// <summary>
    /// 通信
    /// </summary>
    private MobileSuitDetailConnect m_Connect;
    /// <summary>
    /// ウィンドウベース
    /// </summary>
    private WindowBase m_WindowBase;
    /// <summary>
    /// スキルポジション
    /// </summary>
    private int m_SkillPos;

    /// <summary>
    /// シングルトン初期
    /// </summary>
    protected override void OnSingletonAwake()
    {
        // UIグループを作成
        UIManager.BeginGroup("mobile_suit_skill_detail_window");

        // パネルを生成
        UIManager.InstantiatePanel("Assets/Resources/Prefabs/MobileSuitSkillDetail/panel_main", "ui_fore", "panel_main");

        // OKボタン・タップ
        WindowUtility.SetupEventListener(
            "panel_main/window/btn_cancel",
            onClickOk);
        // 削除ボタン・タップ
        WindowUtility.SetupEventListener(
            "panel_main/window/btn_delete",
            onClickDelete,
            (go) => { m_DeleteButton = go; });
        // 合成ボタン
        WindowUtility.SetupEventListener(
            "panel_main/window/btn_compose",
            onClickCompose,
            (go) => { m_ComposeButton = go; });

        // ビューコンポーネント
        WindowUtility.GetGameObject(
            "panel_main",
            (go) => { m_View = go.GetComponent<MobileSuitSkillDetailView>(); });
        // ウィンドウベースを取得
        m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
        // Registering close on the window's closed event ties the cleanup to every close of the
        // window, not just to the OK button.
        m_WindowBase.ClosedDelegate += close;

        UIManager.EndGroup();
    }

    /// <summary>
    /// 破棄
    /// </summary>
    protected override void OnSingletonDestroy()
    {
        // Clearing the group removes the UI built in OnSingletonAwake, and a delete request still
        // in flight is aborted rather than left running after the window is gone.
        UIManager.ClearGroup("mobile_suit_skill_detail_window");
        if (m_Connect != null && m_Connect.IsConnecting)
        {
            m_Connect.Abort();
            m_Connect = null;
        }
    }

    /// <summary>
    /// クローズボタン押下
    /// </summary>
    private void onClickOk(GameObject go)
    {
        // Input on the view is disabled first so that no second button press lands while the close
        // is in progress.
        SystemFunction.DisableEvents(m_View.gameObject);
        m_WindowBase.Close();
    }

    
    /// <summary>
    /// 削除ボタン押下
    /// </summary>
    private void onClickDelete(GameObject go)
    {
        // Input stays disabled while the confirm dialog and the server call are pending.
        // _closeAction turns it back on after a cancel, a dismissal or a server failure. After a
        // successful delete it stays off, because the window closes after the result dialog.
        SystemFunction.DisableEvents(m_View.gameObject, true);
        // The skill name from master data fills the [SKILL_01] placeholder in both the confirm
        // message and the result message.
        var skillData = DataContext.GetMobileSuitSkillBaseData(m_SkillId);
        var skillName = skillData.name;
        System.Action _closeAction = () =>
        {
            SystemFunction.EnableEvents(m_View.gameObject, true);
        };
        System.Action _okAction = () =>
        {
            System.Action<MixMonsterSkillRemoveResponse> success = (response) =>
            {
                // The caller's delete callback receives the response before the result dialog
                // opens, so the caller can update its data right away.
                m_DeleteAction(response);
                System.Action ok = () =>
                {
                    m_WindowBase.Close();
                };
                var text = Localization.instance.Get("SYNTHESIS_SKILL_DELETE").Replace("[SKILL_01]", skillName);
                // ok is passed in both callback slots, so however the result dialog is dismissed,
                // this window closes.
                SimpleDialog.Open(text, "overlay", null, null, ok, ok);
            };
            System.Action failure = () =>
            {
                _closeAction();
            };

            // The connection is kept in m_Connect so that OnSingletonDestroy can abort it.
            m_Connect = new MobileSuitDetailConnect();
            m_Connect.DeleteSkill(m_UniqId, m_SkillId, m_SkillPos, success, failure);
        };

        var message = Localization.instance.Get("SYNTHESIS_SKILL_DELETE_NOT_RETURN").Replace("[SKILL_01]", skillName);

        // _closeAction fills two slots and _okAction one, so only the OK choice starts the delete;
        // the other paths just re-enable input.
        ConfirmDialog.Open(message, "overlay", null, null, _closeAction, _okAction, _closeAction);
    }
    /// <summary>
    /// 合成ボタン押下
    /// </summary>
    private void onClickCompose(GameObject go)
    {
        // The window close is requested before the compose callback receives the 0-based slot and
        // the suit id.
        m_WindowBase.Close();
        if (m_ComposeAction != null)
        {
            m_ComposeAction(m_SkillPos,m_UniqId);
        }
    }
    /// <summary>
    /// 終了
    /// </summary>
    /// <param name="window"></param>
    private void close(WindowBase window)
    {
        // Runs on every window close: the caller's callback comes first, then the window's scene
        // is removed.
        if (m_CloseAction !=null )
        {
            m_CloseAction();
        }
        SceneManager.RemoveScene("mobile_suit_skill_detail_window");
    }

}

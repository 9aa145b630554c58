/*
 * Sends quest-related server requests and copies their results into the shared
 * NewQuestTreeMapDataModel singleton and the static PlayerContext fields. Each public method
 * builds a request object and hands it to the inherited Request along with a callback. The
 * callback updates state only when the call succeeded, then reports the outcome to the caller's
 * delegate. The connector is reached through a lazily created Instance, and replacing that
 * instance aborts any request the old one still has running. SetQuestTreeMapResponse applies a
 * tree map response that has already been received, without sending anything.
 */
using UnityEngine;


/// <summary>
///  クエスト関連の通信を行うクラス
/// </summary>
public class QuestConnector : ConnectBase
{
    /// <summary>
    /// Cached at construction from the data model's singleton, so every callback below writes into
    /// that same shared model.
    /// </summary>
    private NewQuestTreeMapDataModel dataModel;

    public QuestConnector()
    {
        dataModel = NewQuestTreeMapDataModel.Instance;
    }


    static private QuestConnector s_instance = null;

    /// <summary>
    /// Created on first read. Assigning a new value first aborts the current instance if it is
    /// still connecting, then swaps it. Assigning null clears the singleton, so the next read
    /// builds a fresh connector.
    /// </summary>
    public static QuestConnector Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new QuestConnector();
            }
            return s_instance;
        }

        set
        {
            if (s_instance != null)
            {
                if (s_instance.IsConnecting)
                {
                    s_instance.Abort();
                }
            }
            s_instance = value;
        }
    }

    /// <summary>
    /// Fetches detail for one stage column of a genre. On a successful response of the expected
    /// type, stores its quests and its alliance members keyed by genreType. onCompleted is called
    /// with the success flag either way, and the indicator flag is forwarded unchanged as Request's
    /// third argument.
    /// </summary>
    public void GetQuestTreeMapDetail(QuestTreeMapGenre.QuestGenreType genreType, int stageNum, int column, bool indicator, System.Action<bool> onCompleted)
    {
        System.Action<bool, ServerWebResponse> getQuestTreeMapDetailCompleted = (success, response) =>
        {
            if (success == true && response is QuestTreeMapDetailResponse)
            {
                QuestTreeMapDetailResponse res = response as QuestTreeMapDetailResponse;
                dataModel.SetQuest(res.quest_tree_detail);
                dataModel.SetAllianceMember(res.quest_tree_al_member, genreType);
            }

            if (onCompleted != null)
            {
                onCompleted(success);
            }
        };

        Request(QuestTreeMapDetailRequest.Create((int)genreType, stageNum, column), getQuestTreeMapDetailCompleted, indicator);
    }

    /// <summary>
    /// new_flgを落とす処理
    /// </summary>
    /// <param name="quest"></param>
    /// <param name="isSkitPlayed"></param>
    /// <param name="completeHandler"></param>
    public bool CheckNewQuest(SSvQuest quest, bool isSkitPlayed, System.Action<bool> completeHandler = null)
    {
        // A null quest sends nothing and returns false; otherwise the result is whatever Request
        // returns.
        if (quest == null) return false;

        // The server receives 1 when the skit has been played and 0 otherwise, matching the local
        // skit_flag clear below.
        int skitFlag = isSkitPlayed == true ? 1 : 0;

        // Cleared locally before the request is sent, so the quest loses its new flag immediately,
        // even if the call later fails.
        quest.new_flg = 0;

        // スキットを再生済みの場合は、スキットのフラグも落としてビックリマークが付かないようにしておく
        if (isSkitPlayed == true)
        {
            quest.skit_flag = 0;
        }

        // completeHandler gets the raw success flag; nothing is read from the response.
        return Request(
            NewQuestLookRequest.Create(
                quest.quest_id,
                skitFlag
            ),
            (success, response) =>
            {
                if (completeHandler != null)
                {
                    completeHandler(success);
                }
            },
            true
        );
    }

	/// <summary>
	/// 報酬受け取り
	/// </summary>
	/// <param name="quest"></param>
	/// <param name="completeHandler"></param>
	public void GetRewardPrize(SSvQuest quest, System.Action<bool> completeHandler)
    {
        // A null quest returns without sending a request or calling completeHandler.
        if (quest == null) return;

        Request(
            QuestGetPrizeRequest.Create(
                quest.quest_id
            ),
            (success, response) =>
            {
                if (success == true)
                {
                    QuestGetPrizeResponse questGetPrizeResponse = response as QuestGetPrizeResponse;

                    // Each feature flag is copied into menuInfo only when the response value is
                    // nonzero and menuInfo exists, so a zero never turns a feature off here; for
                    // example, is_arena 0 leaves the existing menuInfo.is_arena as it was.
                    if (questGetPrizeResponse.is_auction != 0 && PlayerContext.menuInfo != null)
                    {
                        PlayerContext.menuInfo.is_auction = questGetPrizeResponse.is_auction;
                        PlayerContext.menuInfo.auction_disable_msg = questGetPrizeResponse.auction_disable_msg;
                    }

                    if (questGetPrizeResponse.is_arena != 0 && PlayerContext.menuInfo != null)
                    {
                        PlayerContext.menuInfo.is_arena = questGetPrizeResponse.is_arena;
                        PlayerContext.menuInfo.arena_disable_msg = questGetPrizeResponse.arena_disable_msg;
                    }

                    if (questGetPrizeResponse.is_harvest_all != 0 && PlayerContext.menuInfo != null)
                    {
                        PlayerContext.menuInfo.is_harvest_all = questGetPrizeResponse.is_harvest_all;
                    }

                    if (questGetPrizeResponse.is_sub_quest != 0 && PlayerContext.menuInfo != null)
                    {
                        PlayerContext.menuInfo.is_sub_quest = questGetPrizeResponse.is_sub_quest;
                    }

                    if (questGetPrizeResponse.is_battle_quick != 0 && PlayerContext.menuInfo != null)
                    {
                        PlayerContext.menuInfo.is_battle_quick = questGetPrizeResponse.is_battle_quick;
                        PlayerContext.menuInfo.battle_quick_disable_msg = questGetPrizeResponse.battle_quick_disable_msg;
                    }

                    // 必要な情報の更新
                    dataModel.SetStageProgresses(questGetPrizeResponse.quest_tree_stage);
                    // The model's quest is replaced only when the response carries one, whereas
                    // PlayerContext.quest below is overwritten even with null.
                    if (questGetPrizeResponse.quest != null)
                    {
                        dataModel.SetQuest(questGetPrizeResponse.quest);
                    }
                    PlayerContext.actionList = questGetPrizeResponse.quest_client_action;
                    PlayerContext.skit = questGetPrizeResponse.skit;
                    PlayerContext.quest = questGetPrizeResponse.quest;
                    PlayerContext.warInfo = questGetPrizeResponse.battle_sche_info;
                    PlayerContext.resource = questGetPrizeResponse.resource;
                    PlayerContext.items = questGetPrizeResponse.possess_items;
                    PlayerContext.news = questGetPrizeResponse.news;
                    // Clears the stored played-clear-effect record for the group of the quest
                    // passed in, not one taken from the response.
                    QuestTreeMapLocalStrage.RemovePlayedClearEffectGroupId(quest.group_id);
                }

                // Called for both success and failure.
                if (completeHandler != null) completeHandler(success);
            },
            true
        );
    }

    /// <summary>
    /// 未読スキットがあるかどうかをリフレッシュする
    /// </summary>
    public void CheckSkitFlag(SSvQuest quest, System.Action<bool> dlgt = null)
    {
        if (quest == null) return;
        // The local skit flag is cleared before the request is sent. dlgt is invoked only on
        // success, so a failed request produces no callback.
        quest.skit_flag = 0;

        Request(
            NewSkitLookRequest.Create(
                quest.quest_id
            ),
            (sucess, res) =>
            {
                if (sucess && dlgt != null)
                {
                    dlgt(sucess);
                }
            }
        );
    }

    /// <summary>
    /// スキットをサーバから取得する
    /// </summary>
    public void GetSkit(int questId, System.Action<SSvSkit> onCompleted)
    {
        // Uses 0 as the skit finish flag.
        GetSkit(questId, 0, onCompleted);
    }

    /// <summary>
    /// スキットをサーバから取得する、再生フラグを指定できる
    /// </summary>
    /// <param name="questId"></param>
    /// <param name="skitFinFlag"></param>
    /// <param name="onCompleted"></param>
    public void GetSkit(int questId, int skitFinFlag, System.Action<SSvSkit> onCompleted)
    {
        Request(
            QuestSkitViewRequest.Create(
                questId, skitFinFlag
            ),
            (success, response) =>
            {
                // A failed or mistyped response gives null to onCompleted, so callers receive a
                // null skit in that case.
                QuestSkitViewResponse res = response as QuestSkitViewResponse;
                if (onCompleted != null)
                {
                    onCompleted(res != null ? res.skit : null);
                }
            },
            true
        );
    }

    /// <summary>
    /// On success, stores the returned battle schedule in PlayerContext.warInfo before calling
    /// dlgt. dlgt also receives the flag on failure.
    /// </summary>
    public void BeginBattleQuest(int questId, System.Action<bool> dlgt)
    {
        Request(
            BattleQuestBeginRequest.Create(
                questId
            ),
            (sucess, res) =>
            {
                if (sucess)
                {
                    BattleQuestBeginResponse response = res as BattleQuestBeginResponse;
                    PlayerContext.warInfo = response.battle_sche_info;
                }

                if (dlgt != null)
                {
                    dlgt(sucess);
                }
            },
            true
        );
    }

    /// <summary>
    /// クライアントアクションのクリア
    /// </summary>
    /// <param name="actionNum"></param>
    public void ClearClientActionQuest(int actionNum)
    {
        //初期化
        SSvQuest[] questList = null;
        SSvSkit skit = null;
        int[] actionList = null;
        // Takes no callback. On success, the response's quests, skit, client actions and news
        // replace the PlayerContext values; on failure, nothing changes.
        Request(
            QuestClientActionClearRequest.Create(
                actionNum
            ),
            (success, response) =>
            {
                if (success == true)
                {
                    QuestClientActionClearResponse res = response as QuestClientActionClearResponse;
                    questList = res.quest; //クエスト情報
                    skit = res.skit; //スキット
                    actionList = res.quest_client_action; //クライアントアクション

                    PlayerContext.skit = skit;
                    PlayerContext.actionList = actionList;
                    PlayerContext.quest = questList;
                    PlayerContext.news = res.news;
                }
            },
            true
        );
    }

    /// <summary>
    /// クエストに参加している同盟メンバーを取得する
    /// </summary>
    public void GetAllianceMember(int questId, System.Action<SSvSocialMapUser[]> onCompleted, System.Action onFailed)
    {
        // At most one callback runs: onCompleted with the alliance list on a successful response
        // of the expected type, otherwise onFailed. If onCompleted is null on success, neither
        // runs.
        System.Action<bool, ServerWebResponse> getAllianceMemberCompleted = (success, response) =>
        {
            if (success == true && response is QuestTreeAllianceMemberListResponse)
            {
                QuestTreeAllianceMemberListResponse res = response as QuestTreeAllianceMemberListResponse;
                SSvSocialMapUser[] allianceList = res.alliance_list;
                if (onCompleted != null)
                {
                    onCompleted(allianceList);
                }
            }
            else if (onFailed != null)
            {
                onFailed();
            }
        };

        Request(QuestTreeAllianceMemberListRequest.Create(questId), getAllianceMemberCompleted, true);
    }

    /// <summary>
    /// クエストツリーの情報を反映する
    /// </summary>
    public void SetQuestTreeMapResponse(QuestTreeMapResponse resp, QuestTreeMapGenre.QuestGenreType genreType)
    {
        // Writes stage progress, cell states, detail quests and alliance members to the model,
        // then resource, skit and battle schedule to PlayerContext. resp is dereferenced without a
        // check.
        dataModel.SetStageProgresses(resp.quest_tree_stage);
        dataModel.SetQuestState(resp.quest_tree_cell);
        dataModel.SetQuest(resp.quest_tree_detail);
        dataModel.SetAllianceMember(resp.quest_tree_al_member, genreType);
        PlayerContext.resource = resp.resource;
        PlayerContext.skit = resp.skit;
        PlayerContext.warInfo = resp.battle_sche_info;
    }
}

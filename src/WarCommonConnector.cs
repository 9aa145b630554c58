/*
 * Sends quest and mission retire requests through ConnectBase.Request. On success it stores the
 * returned battle schedule in PlayerContext.warInfo, and the mission path also clears
 * FieldmapCommData's last pivot field. Afterwards it reports the success flag to the optional
 * callback.
 */
using System;
using UnityEngine;

// Warのコネクタクラス
public class WarCommonConnector : ConnectBase
{
    //-----------------------------------------------------.
    // public

	/// <summary>
	/// クエストからリタイアを要求する.
	/// </summary>
    /// <param name="dlgt">完了通知</param>
	public void RequestQuestRetire(Action<bool> dlgt) {
		Request(
            BattleQuestRetireRequest.Create(),
            (success, response)=>{
				if (success) {
					BattleQuestRetireResponse res = response as BattleQuestRetireResponse;
					PlayerContext.warInfo = res.battle_sche_info;
				}
				// The callback runs on failure as well, and on success only after warInfo has been
				// updated.
				if (dlgt != null)
					dlgt(success);
			},
            true
        );
	}
	
	/// <summary>
	/// ミッションからリタイアを要求する.
	/// </summary>
	/// <param name="dlgt">完了通知</param>
	public void RequestMissionRetire(Action<bool> dlgt) {
		Request(
            BattleDailyRetireRequest.Create(),
			(success, response)=>{
				if (success) {
					BattleDailyRetireResponse res = response as BattleDailyRetireResponse;
					FieldmapCommData.ClearLastPivotFieldID();
					PlayerContext.warInfo = res.battle_sche_info;
				}
				if (dlgt != null)
					dlgt(success);
			},
            true
        );
	}
}

/*
 * Copies the arena selection response into read-only properties for the top screen. It passes
 * response.energy on to ColosseumSortieDataModel, which supplies the sortie counts the controller
 * shows.
 */
using UnityEngine;

/// <summary>
/// コロシアムトップ画面のデータ.
/// </summary>
public class ColosseumTopDataModel : ColosseumSortieDataModel
{
	/// <summary>演習場情報.</summary>
	public string ExamInfo { get; protected set; }
	/// <summary>決闘場情報.</summary>
	public string EventInfo { get; protected set; }
	/// <summary>階位.</summary>
	public int Rank { get; protected set; }
	/// <summary>演習場、決闘場のロック状態.</summary>
	public int ExamUnlock{ get; protected set; }
	/// <summary>
	/// Raw integers from the response. The controller treats a value equal to
	/// COLOSSEUM_ENTRY_TYPE.CE_LOCK as locked and anything else as open.
	/// </summary>
	public int EventUnlock{ get; protected set; }
	/// <summary>演習場、決闘場のロック条件メッセージ.</summary>
	public string ExamLockCond{ get; protected set; }
	public string EventLockCond{ get; protected set; }

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	/// <param name="response">レスポンス.</param>
	public ColosseumTopDataModel(ArenaSelectResponse response)
		: base(response.energy)
	{
		ExamInfo = response.practice_info;
		EventInfo = response.event_info;
		Rank = response.rank;
		ExamUnlock = response.is_lock_practice;
		EventUnlock = response.is_lock_event;
		ExamLockCond = response.practice_unlock;
		EventLockCond = response.event_unlock;
	}

}

/*
 * Groups the stages of one quest tab by stage number and tracks the player's progress through
 * them. SetStageProgress records the last and the newest stage and marks every earlier stage
 * cleared. CleareAllianceMemberInfo passes a clear down to each stage.
 */
using System.Collections.Generic;

public class QuestTreeMapGenre {

	/// <summary>
	/// The values match the tab numbers cast from server data, so they are not in declaration
	/// order.
	/// </summary>
	public enum QuestGenreType
	{
		NONE = 0,
		ACTION = 4,
		BATTLE = 3,
		SIM = 2,
		EVENT = 5,
		MAIN = 6
	}
	#region [private member]
	private QuestGenreType type;
	private Dictionary<int, QuestTreeMapStage > stageDict;
	private int lastStageNum 		= QuestTreeMapStage.MIN_STAGE_NUM;
	private int arrivalStageNum 	= QuestTreeMapStage.MIN_STAGE_NUM;
	#endregion

	#region [public property]
	public QuestGenreType Type { get { return this.type; } } 
	public int LastStageNum { get { return this.lastStageNum; } } 
	public int ArrivalStageNum { get { return this.arrivalStageNum; } } 
	#endregion

	#region [method]
	public QuestTreeMapGenre (QuestGenreType genreType) { 
		this.type = genreType;
		lastStageNum = QuestTreeMapStage.MIN_STAGE_NUM;
		arrivalStageNum = QuestTreeMapStage.MIN_STAGE_NUM;
		stageDict = new Dictionary<int, QuestTreeMapStage>();
	}

	public void SetStage(int stageNum, QuestTreeMapStage stage) {
		if(stageDict.ContainsKey(stageNum)) {
			stageDict[stageNum] = stage;
		} else {
			stageDict.Add(stageNum, stage);
		}
	}	

	/// <summary>
	/// Numbers below MIN_STAGE_NUM are raised to it and so return the first stage; a missing stage
	/// gives null.
	/// </summary>
	public QuestTreeMapStage GetStage(int stageNum) {
		if(stageNum < QuestTreeMapStage.MIN_STAGE_NUM) {
			stageNum = QuestTreeMapStage.MIN_STAGE_NUM;
		}
		if(stageDict.ContainsKey(stageNum)) {
			return stageDict[stageNum];
		}
		return null;
	}

	/// <summary>
	/// Ignored unless tree_tab matches this genre. With new_stage 3, stage 2 is marked cleared and
	/// stages 3 and 4 are not.
	/// </summary>
	public void SetStageProgress (SSvQuestStageProgressInfo progress) {
		if(progress.tree_tab == (int)Type) {
			lastStageNum = progress.last_stage;
			arrivalStageNum = progress.new_stage;
			foreach(QuestTreeMapStage stage in stageDict.Values) {
				if(stage.Num < arrivalStageNum) {
					stage.IsCleared = true;
				} else {
					stage.IsCleared = false;
				}
			}
		}
	}

	public void CleareAllianceMemberInfo() {
		if(stageDict != null) {
			foreach(QuestTreeMapStage stage in stageDict.Values) {
				stage.ClearAllianceMemberInfo();
			}
		}
	}
	#endregion
}

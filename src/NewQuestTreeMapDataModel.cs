/*
 * Builds the client-side quest tree map from server arrays and keeps it in one lazily created
 * shared instance. CreateQuestTreeMap turns each tab into a genre of stages. The cells in those
 * stages register themselves in static lookups on QuestTreeMapCell and QuestTreeMapCellMatrix. The
 * other setters then find cells or genres by group id, quest id or tab number and attach titles,
 * links, states, quests, progress and alliance members. They depend on CreateQuestTreeMap having
 * run first, and SetAllianceMember depends on SetQuestState, because only assigning a cell state
 * registers a cell under its quest id.
 */
using System.Collections.Generic;

public class NewQuestTreeMapDataModel
{

	#region [boot init sequence]
	/// <summary>
	/// Each bit marks one loading step; SET_COMPLETED is -1, which has every bit set.
	/// </summary>
	[System.Flags]
	private enum InitSequence
	{
		NONE						= 0,
		SET_CELL_MATRIX				= (1 << 0),
		SET_STAGE_DETAIL			= (1 << 1),
		SET_CONNECTION				= (1 << 2),
		SET_QUEST_STATE				= (1 << 3),	
		SET_COMPLETED				= -1
	}
	#endregion
	/// <summary>
	/// Step bits for the boot sequence, starting at NONE; each bulk setter below flips its own bit
	/// with XOR after its loop.
	/// </summary>
	private InitSequence sequence;


	#region [Member variable]
	/// <summary>
	/// One genre per tab type, filled only by SetGenre, so a genre is present here only after
	/// CreateQuestTreeMap has seen at least one stage for it.
	/// </summary>
	private Dictionary<QuestTreeMapGenre.QuestGenreType,QuestTreeMapGenre> genreDict;
	
	#endregion

	#region [Singleton]

	private NewQuestTreeMapDataModel () {
		sequence = InitSequence.NONE;
		genreDict = new Dictionary<QuestTreeMapGenre.QuestGenreType, QuestTreeMapGenre>();
	}

	private static NewQuestTreeMapDataModel s_instance = null;

	#endregion

	#region [public properties]
	/// <summary>
	/// Builds a new SocialMapDataModel from the current PlayerContext resource on every read;
	/// nothing is cached.
	/// </summary>
	public SocialMapDataModel SocialMapDataModel
	{
		get {
			SocialMapDataModel socialMapDataModel = new SocialMapDataModel(new SocialMapResponse{ resource = PlayerContext.resource });
			return socialMapDataModel;
		}
	}

	/// <summary>
	/// Created on first access and kept for the rest of the run, since nothing here sets s_instance
	/// back to null.
	/// </summary>
	public static NewQuestTreeMapDataModel Instance {
		get {
			if(s_instance == null) {
				s_instance = new NewQuestTreeMapDataModel();
			}
			return s_instance;
		}
	}

	/// <summary>
	/// Returns the first quest tab found in PlayerContext.quest, trying MAIN, SIM, BATTLE, then
	/// ACTION; EVENT is not tried, and null comes back when none match.
	/// </summary>
	public static SSvQuest GetPlayerContextQuest() {

		SSvQuest quest = null;
		
		quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)QuestTreeMapGenre.QuestGenreType.MAIN);
		if(quest != null) {
			return quest;
		} 
		quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)QuestTreeMapGenre.QuestGenreType.SIM);
		if(quest != null) {
			return quest;
		}
		quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)QuestTreeMapGenre.QuestGenreType.BATTLE);
		if(quest != null) {
			return quest;
		}
		quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)QuestTreeMapGenre.QuestGenreType.ACTION);
		if(quest != null) {
			return quest;
		}
		return quest;
	}


	#endregion
	
	#region [public method]

	/// <summary>
	/// A null array is ignored and leaves the step bit untouched; otherwise each tab is rebuilt
	/// into a fresh genre.
	/// </summary>
	public void CreateQuestTreeMap (SSvQuestTreeMapTab[] tabs) {

		if(tabs != null) {
			foreach (SSvQuestTreeMapTab tab in tabs) {
				SetGenre(tab);
			} 
			sequence ^= InitSequence.SET_CELL_MATRIX;
		}
	}
	/// <summary>
	/// Only fills the title and picture id on stages that CreateQuestTreeMap already built.
	/// </summary>
	public void SetStageDetails(SSvQuestStageDetailsByTab[] stageDetailsByTab) {

		foreach (SSvQuestStageDetailsByTab stageDetails in stageDetailsByTab) {
			SetStageDetail(stageDetails);
		}
		sequence ^= InitSequence.SET_STAGE_DETAIL;
	}
	/// <summary>
	/// Has no step bit; each entry is routed to the genre whose type matches its tree_tab.
	/// </summary>
	public void SetStageProgresses(SSvQuestStageProgressInfo[] progresses) {

		if(progresses != null) {
			foreach (SSvQuestStageProgressInfo progress in progresses) {
				SetStageProgressInfo(progress);
			} 
		}
	}

	/// <summary>
	/// Both ends are looked up in the static group-id registry, so the cells must already exist; a
	/// missing parent or child is dropped without error.
	/// </summary>
	public void SetConnections(SSvQuestCellConnection[] connections) {

		foreach(SSvQuestCellConnection connection in connections) {
			
			int parentID = connection.parent;
			int childID = connection.child;
			QuestTreeMapCell parentCell = QuestTreeMapCell.GetCellByGroupId(parentID);
			if(parentCell != null) {
				parentCell.SetChild(childID);
			}
		}
		sequence ^= InitSequence.SET_CONNECTION;
	}

	/// <summary>
	/// Assigning CellState also registers each cell under the state's quest_id, which
	/// GetCellByQuestId and therefore SetAllianceMember rely on.
	/// </summary>
	public void SetQuestState(SSvQuestTreeMapCellState[] states) {

		foreach(SSvQuestTreeMapCellState state in states) {
			QuestTreeMapCell cell = QuestTreeMapCell.GetCellByGroupId(state.group_id);
			if(cell != null) {
				cell.CellState = state;
			}
		}
		sequence ^= InitSequence.SET_QUEST_STATE;
	}

	/// <summary>
	/// Attaches each quest to its cell by group_id; quests without a matching cell are skipped.
	/// </summary>
	public void SetQuest(SSvQuest[] quests) {

		foreach(SSvQuest quest in quests) {
			QuestTreeMapCell cell = QuestTreeMapCell.GetCellByGroupId(quest.group_id);
			if(cell != null) {
				cell.Quest = quest;
			} else {
				continue;
			}
		}
	}
	
	/// <summary>
	/// Clears the genre's previous alliance data through its stages first. Cells are then found by
	/// quest_id across every genre, not only genreType, and each one gets a new List copied from
	/// member_list.
	/// </summary>
	public void SetAllianceMember(SSvMembersInQuest[] allianceMembers, QuestTreeMapGenre.QuestGenreType genreType) {

		// 一旦今のデータを全て消す
			ClearAllianceMemberInfo(genreType);

		foreach(SSvMembersInQuest allianceMember in allianceMembers) {
			QuestTreeMapCell cell = QuestTreeMapCell.GetCellByQuestId(allianceMember.quest_id);
			if(cell != null) {
				cell.AllicanceMemberList = new List<SSvMemberInQuest>(allianceMember.member_list);
			}
		}
	}
	/// <summary>
	/// Returns null for a genre type that has no stages loaded.
	/// </summary>
	public QuestTreeMapGenre GetGenre(QuestTreeMapGenre.QuestGenreType genreType) {
		QuestTreeMapGenre questTreeMapGenre = null;
		genreDict.TryGetValue(genreType, out questTreeMapGenre);
		return questTreeMapGenre;
	}

	/// <summary>
	/// Returns null when either the genre or the stage is missing; GetStage raises a stageNum below
	/// the minimum to the minimum.
	/// </summary>
	public QuestTreeMapStage GetQuestTreeMapStage(QuestTreeMapGenre.QuestGenreType genreType, int stageNum) {

		QuestTreeMapGenre questTreeMapGenre = GetGenre(genreType);
		if(questTreeMapGenre != null) {
			QuestTreeMapStage questTreeMapStage = questTreeMapGenre.GetStage(stageNum);
			return questTreeMapStage;
		}
		return null;
	}
	#endregion

	#region [private method]
	
	/// <summary>
	/// The tab number is cast straight to QuestGenreType. Stage titles and picture ids start empty
	/// and are filled later by SetStageDetails. Each new cell adds itself to the static group-id
	/// registry in its constructor, and SetCell records its position. A tab with no stages never
	/// reaches SetGenreDict, and a later tab of the same type replaces the earlier genre.
	/// </summary>
	private void SetGenre(SSvQuestTreeMapTab tab) {
		QuestTreeMapGenre.QuestGenreType genreType = (QuestTreeMapGenre.QuestGenreType)tab.tab;
		QuestTreeMapGenre genre = new QuestTreeMapGenre(genreType);
		foreach(SSvQuestTreeMapStage ssvStage in tab.stage) {
			
			int stageNum = ssvStage.stage;
			string stageTitle = string.Empty;
			string picTitle = string.Empty;
			QuestTreeMapCellMatrix cellMatrix = new QuestTreeMapCellMatrix();
			
			QuestTreeMapStage questTreeMapStage  = new QuestTreeMapStage(genre, stageNum, stageTitle, picTitle, cellMatrix);

			foreach(SSvQuestTreeMapNode node in ssvStage.node_list) {
				QuestTreeMapRoot root = new QuestTreeMapRoot((QuestTreeMapRoot.RootType)node.node);

				foreach(SSvQuestTreeMapCell ssvCell in node.cell_list) {
					
					// The position is the node's root row plus the cell's pos_x column.
					QuestTreeMapCellPosition position = new QuestTreeMapCellPosition(root.Type, ssvCell.pos_x);
					int groupId = ssvCell.group_id;
					int destination = ssvCell.destination;
					QuestTreeMapCell.CategoryType category = (QuestTreeMapCell.CategoryType)ssvCell.quest_category;
					QuestTreeMapCell questTreeMapCell = new QuestTreeMapCell(genre, questTreeMapStage, position, groupId, category, destination);

					cellMatrix.SetCell(root, ssvCell.pos_x, questTreeMapCell);
				}
			}
			// The same genre object is stored again after every stage, so after the first stage
			// the dictionary entry already points to it.
			genre.SetStage(questTreeMapStage.Num, questTreeMapStage);
			SetGenreDict(genre.Type, genre);
		}
	}

	/// <summary>
	/// Overwrites any earlier genre of the same type.
	/// </summary>
	private void SetGenreDict(QuestTreeMapGenre.QuestGenreType type, QuestTreeMapGenre genre) {
		if(genreDict.ContainsKey(type)) {
			genreDict[type] = genre;
		} else {
			genreDict.Add(type, genre);
		}
	}

	/// <summary>
	/// Unknown tabs and unknown stage numbers are skipped.
	/// </summary>
	private void SetStageDetail(SSvQuestStageDetailsByTab stageDetails) {
		QuestTreeMapGenre.QuestGenreType genreType = (QuestTreeMapGenre.QuestGenreType)stageDetails.tab;
		QuestTreeMapGenre genre = null;

		if(genreDict.TryGetValue(genreType, out genre)) {
			foreach(SSvQuestStageDetail stageDetail in stageDetails.list) {
				QuestTreeMapStage stage = genre.GetStage(stageDetail.stage);
				if(stage != null) {
					stage.Title = stageDetail.title;
					stage.PicId = stageDetail.pic_id;
				}
			}
		}
	}
	
	private void SetStageProgressInfo(SSvQuestStageProgressInfo progress) {
		QuestTreeMapGenre.QuestGenreType genreType = (QuestTreeMapGenre.QuestGenreType)progress.tree_tab;
		QuestTreeMapGenre genre = null;

		if(genreDict.TryGetValue(genreType, out genre)) {
			genre.SetStageProgress(progress);
		}
	}

	// 今あるアライアンスの情報を一旦削除
	private void ClearAllianceMemberInfo(QuestTreeMapGenre.QuestGenreType genreType) {
		// The checks make this a no-op before CreateQuestTreeMap has loaded the genre.
		if(genreDict != null && genreDict.ContainsKey(genreType)) {
			genreDict[genreType].CleareAllianceMemberInfo();
		}
	}
	#endregion
}

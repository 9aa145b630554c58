/*
 * Represents one quest node on the tree map: its position, the genre and stage that own it, the
 * server quest and state attached later, its alliance members and its child links. Every
 * constructed cell registers itself in a static group-id dictionary, and assigning CellState
 * registers it in a static quest-id dictionary. Both dictionaries are shared by all maps, and the
 * data model finds cells through them. Most flags read through quest or cellState and return false
 * or a fallback constant while those are null. Road directions come from the child list compared
 * against positions kept by QuestTreeMapCellMatrix.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuestTreeMapCell {

	#region [Inner class]
	
	/// <summary>
	/// Flags for the directions in which this cell has a child, combined with XOR in GetRoadType.
	/// </summary>
	[Flags]
	public enum RoadType 
	{
		None	= 0,
		Up		= (1 << 0),
		Right 	= (1 << 1),
		Down	= (1 << 2)
	}

	public enum CategoryType 
	{
		NONE = 0,
		BONUS = 1,
		PLAYER = 2,
		TOWN = 3,
		SOCIAL = 4,
		MS = 5,
		PILOT = 6,
		OTHER = 7,
		SINGLE_WAR = 8,
		LIMITED_WAR = 9,
		WAR = 10,
		ACTION = 11,
		ACTION_MULTI = 12,
		AWARD = 13,
		PRODUCT = 14,
		AREA_BONUS = 15,
		TUTORIAL_REPLAY = 16,
		MAX	
	}
	#endregion
	#region [public property]
	public QuestTreeMapGenre Genre { get {return genre;} }
	public QuestTreeMapStage Stage { get {return stage;} }
	public QuestTreeMapGenre.QuestGenreType GenreType { get {return genre.Type;} }
	public QuestTreeMapCellPosition Position { get {return position;} }
	public int ColumnNum { get { return position.Column;}}
	public QuestTreeMapRoot.RootType RootType { get {return position.RootType;}}
	public int GroupId { get { return groupId;} }
	/// <summary>
	/// Yields IGNORE_QUEST_ID (-1) until a quest is attached.
	/// </summary>
	public int QuestId { get { return quest == null ? IGNORE_QUEST_ID : quest.quest_id; } }
	public SSvQuestTreeMapCellState CellState { 
		get {return cellState;}
		// The cell is registered under the new state's quest_id, replacing any earlier cell with
		// that id.
		set {
			cellState = value; 
			if(QuestTreeMapCell.s_questIdToCellDict.ContainsKey(value.quest_id)) {
				QuestTreeMapCell.s_questIdToCellDict[value.quest_id] = this;
			} else {
				QuestTreeMapCell.s_questIdToCellDict.Add(value.quest_id, this);
			}
		}
	}
	public SSvQuest Quest { 
		get { return quest; }
		set { quest = value; }
	}
	/// <summary>
	/// Recomputed on each read from the children and the static position registry.
	/// </summary>
	public RoadType Road { get {return GetRoadType (); } }
	public QuestTreeMapCellBehaviour Behaviour { 
		get {return behaviour; }
		set {behaviour = value; }
	}
	public int StartSkitId { 
		get { return quest != null ? quest.skit_start_id : IGNORE_SKIT_ID; }
	}
	public int EndSkitId { 
		get { return quest != null ? quest.skit_clear_id : IGNORE_SKIT_ID; }
	}
	public List<SSvMemberInQuest> AllicanceMemberList { 
		get { return allianceMemberList;} 
		// Empties the old list before switching to the new one, so any caller still holding the
		// old list sees it cleared.
		set {
			allianceMemberList.Clear();
			allianceMemberList = value;
		}
	}
	public int NumberOfAllianceMember {
		get { return allianceMemberList.Count;}
	}
	/// <summary>
	/// Icon of the first member in the list, or 0 when the list is empty.
	/// </summary>
	public int IconIdOfAllianceMember {
		get {
			if(NumberOfAllianceMember > 0) {
				foreach(SSvMemberInQuest member in allianceMemberList) {
					return member.icon_id;
				}
			}
			return 0;
		}
	}
	public CategoryType Category {
		get { return category; }
	}

	/// <summary>
	/// Reads as 0 without a cell state, and writes are dropped without one.
	/// </summary>
	public int IconState { 
		get { 
			if(cellState != null) return cellState.icon_state;
			return 0;
		} 
		set {
			if(cellState != null) cellState.icon_state = value;
		}
	}
	public int Destination {
		get { return destination;}
	}
	public List<QuestTreeMapCell> Children { 
		get { return children;} 
	} 
	/// <summary>
	/// icon_state values as the properties here read them: 0 not opened, 1 appeared, 2 new icon, 3
	/// new clear.
	/// </summary>
	public bool IsQuestOpened {get {return IconState != 0;}}
	public bool IsBattleQuest {get {return cellState != null && cellState.is_battle != 0;}}
	public bool IsNew {get {return quest != null && quest.new_flg != 0;}}
	public bool IsArrival {get { return quest != null && quest.arrival_flg != 0;} }
	public bool IsNewIcon {get {return cellState != null && cellState.icon_state == 2;}}
	public bool IsAppeared {get {return cellState != null && cellState.icon_state == 1;}}
	public bool IsNewClear {get {return cellState != null && cellState.icon_state == 3;}}
	public bool IsCompleted {get { return quest != null && quest.complete_flg != 0;}}
	public bool IsSkit { get {return quest != null && quest.skit_flag != 0;}}
	/// <summary>
	/// Both skit checks compare against 0, the value of IGNORE_SKIT_ID, which is also what the ids
	/// return when no quest is attached.
	/// </summary>
	public bool IsStartSkit { get {return IsSkit && IsNew && StartSkitId != 0;}}
	public bool IsEndSkit {get {return IsSkit && IsCompleted && EndSkitId != 0;}}
	/// <summary>
	/// Needs a cell state. With one, it is true if the server marks it playable, if a start skit id
	/// exists, or if an end skit id exists and the quest is completed. For example, skit_playable
	/// 0, start id 0, end id 12 and complete_flg 1 give true.
	/// </summary>
	public bool IsSkitPlayable {
		get {
			if(cellState != null) {
				bool returnValue = false;
				returnValue = cellState.skit_playable != 0;
				if(StartSkitId != IGNORE_SKIT_ID ) {
					returnValue = true;
				}
				if(EndSkitId != IGNORE_SKIT_ID && IsCompleted) {
					returnValue = true;
				}
				return returnValue;
			}
			return false;
		}
	}
	public bool IsReceivedPrize {get {return quest != null && quest.prize_flg != 0;}}
	#endregion

	#region [Constant]
	public const int IGNORE_GROUP_ID = -1;
	public const int IGNORE_QUEST_ID = -1;
	public const int IGNORE_SKIT_ID = 0;
	#endregion

	#region [Member variable]
	private QuestTreeMapGenre genre;
	private QuestTreeMapStage stage;
	private QuestTreeMapCellPosition position;
	private int groupId		= IGNORE_GROUP_ID;
	private CategoryType category;
	private SSvQuest quest;
	private SSvQuestTreeMapCellState cellState;
	private QuestTreeMapCellBehaviour behaviour;
	private List<SSvMemberInQuest> allianceMemberList;
	/// <summary>
	/// Overwritten by the constructor's destination argument.
	/// </summary>
	private int destination = 100;

	private List<QuestTreeMapCell> children;
	#endregion

	# region [Dictionary]
	/// <summary>
	/// Shared by all cells of all genres; the last cell built with a given group id wins, and no
	/// code here removes entries.
	/// </summary>
	public static Dictionary<int /* groupId*/, QuestTreeMapCell> s_groupIdToCellDict  = new Dictionary<int, QuestTreeMapCell>();
	/// <summary>
	/// Filled only by the CellState setter, keyed by the state's quest_id.
	/// </summary>
	public static Dictionary<int /* questId*/, QuestTreeMapCell> s_questIdToCellDict  = new Dictionary<int, QuestTreeMapCell>();
	#endregion

	#region [Constructor]
	public QuestTreeMapCell(QuestTreeMapGenre genre, QuestTreeMapStage stage, QuestTreeMapCellPosition position, int groupId, CategoryType category, int destination) 
	{
		// Runs first so allianceMemberList is an empty, non-null list before anything reads it.
		Reset ();
		this.genre = genre;
		this.stage = stage;
		this.position = position;

	    this.groupId = groupId; 
	    this.category = category;
	    this.destination = destination;

	    children = new List<QuestTreeMapCell>();

	    if(s_groupIdToCellDict.ContainsKey(groupId)) {
	    	s_groupIdToCellDict[groupId] = this;
	    } else {
	    	s_groupIdToCellDict.Add(groupId, this);
	    }
	}
	#endregion

	#region [static method]
	public static QuestTreeMapCell GetCellByGroupId(int groupId) {
		QuestTreeMapCell cell = null;
		s_groupIdToCellDict.TryGetValue(groupId, out cell); 
		return cell;
	}
	public static QuestTreeMapCell GetCellByQuestId(int qutestId) {
		QuestTreeMapCell cell = null;
		s_questIdToCellDict.TryGetValue(qutestId, out cell); 
		return cell;
	}

	/// <summary>
	/// Drops the server data from every registered cell but keeps the cells, their positions and
	/// their children in the registries.
	/// </summary>
	public static void ResetAllCell () 
	{
		foreach(QuestTreeMapCell cell in s_groupIdToCellDict.Values) {
			cell.Reset();
		}
	}

	#endregion


	#region [public method]
	/// <summary>
	/// Links only cells that already exist and ignores repeats, so calling SetConnections twice
	/// does not duplicate children.
	/// </summary>
	public void SetChild(int childGroupId) {
		
		QuestTreeMapCell childCell = GetCellByGroupId(childGroupId);
		if(childCell != null && !children.Contains(childCell)) {
			children.Add(childCell);
		}
	}

	public void ClearAllianceMemberInfo() {	
		if(allianceMemberList != null) {
			allianceMemberList.Clear();
		}
	}
	#endregion

	#region [private method]
	/// <summary>
	/// Clears only data supplied after construction; genre, stage, position, group id and children
	/// stay.
	/// </summary>
	private void Reset() {
		quest = null;
		cellState = null;
		behaviour = null;
		allianceMemberList = new List<SSvMemberInQuest>();
	}

	/// <summary>
	/// Compares each child's registered position with this cell's up, right and down neighbours.
	/// For a cell at (Main, 3) with children at (Upper, 3) and (Main, 4), the result is Up | Right,
	/// value 3. Children with no registered position, or on any other square, add nothing.
	/// </summary>
	private RoadType GetRoadType () {

		RoadType returnType = RoadType.None;
		QuestTreeMapCellPosition pos = QuestTreeMapCellMatrix.GetPositionByGroupId(GroupId);

		foreach (QuestTreeMapCell child in children)
		{
			QuestTreeMapCellPosition childPos = QuestTreeMapCellMatrix.GetPositionByGroupId(child.GroupId);

			if (childPos.Equals(QuestTreeMapCellPosition.IGNORE_CELL_POSITION)) {
				continue;
			} else if (childPos.Equals(pos.Up))
			{
				returnType ^= RoadType.Up;
			}
			else if (childPos.Equals(pos.Right))
			{
				returnType ^= RoadType.Right;
			}
			else if (childPos.Equals(pos.Down))
			{
				returnType ^= RoadType.Down;
			}
		}

		return returnType;
	}

	#endregion

}

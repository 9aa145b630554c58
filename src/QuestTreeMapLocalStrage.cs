/*
 * Stores the quest tree map's last viewed position in SystemFunction local int storage. It keeps
 * the last genre under one fixed key, the last stage number under a key per genre, and a focus
 * column under a key per genre and stage. Each public save path ends in the three-argument
 * SetLastAccessGenreType, which writes the genre, then the stage, then the column, and then calls
 * SystemFunction.Save. Readers fall back to DEFAULT_GENRE, MIN_STAGE_NUM or column 1 when a key is
 * absent. A separate key family records, per group id, that a clear effect was played, and
 * DeleteQuestTreeMapLocalInfo removes these keys together with the position keys.
 */
using System.Collections.Generic;

public class QuestTreeMapLocalStrage
{
    private QuestTreeMapLocalStrage()
    {

    }

    /// <summary>
    /// Builds two tables keyed by genre. NONE has an entry in neither table, so indexing either
    /// table with NONE throws KeyNotFoundException.
    /// </summary>
    static QuestTreeMapLocalStrage()
    {
        genreTypeToSaveStageNumKey = new Dictionary<QuestTreeMapGenre.QuestGenreType, string>
        {
			{QuestTreeMapGenre.QuestGenreType.ACTION, 	"quest_map_last_stage_in_action"},
			{QuestTreeMapGenre.QuestGenreType.BATTLE, 	"quest_map_last_stage_in_battle"},
            {QuestTreeMapGenre.QuestGenreType.SIM, 		"quest_map_last_stage_in_sim"},
            {QuestTreeMapGenre.QuestGenreType.EVENT, 	"quest_map_last_stage_in_event"},
            {QuestTreeMapGenre.QuestGenreType.MAIN,		"quest_map_last_stage_in_main"},
        };

        genreTypeToSaveFocustPositionKey = new Dictionary<QuestTreeMapGenre.QuestGenreType, string>
        {
			{QuestTreeMapGenre.QuestGenreType.ACTION, 	"quest_map_last_focus_in_action"},
			{QuestTreeMapGenre.QuestGenreType.BATTLE, 	"quest_map_last_focus_in_battle"},
			{QuestTreeMapGenre.QuestGenreType.SIM, 		"quest_map_last_focus_in_sim"},
			{QuestTreeMapGenre.QuestGenreType.EVENT, 	"quest_map_last_focus_in_event"},
			{QuestTreeMapGenre.QuestGenreType.MAIN, 	"quest_map_last_focus_in_main"},
        };
    }


    static readonly string KEY_LAST_GENRE = "quest_map_last_genre";
    static readonly Dictionary<QuestTreeMapGenre.QuestGenreType, string> genreTypeToSaveStageNumKey;
    static readonly Dictionary<QuestTreeMapGenre.QuestGenreType, string> genreTypeToSaveFocustPositionKey;

    /// <summary>
    /// Creates the single instance lazily. Every other member is static, so the instance carries no
    /// state of its own.
    /// </summary>
    public static QuestTreeMapLocalStrage Instance
    {
        get { 
            if (s_instance == null)
            {
                s_instance = new QuestTreeMapLocalStrage();
            }
            return s_instance;
        }
    }

    private static QuestTreeMapLocalStrage s_instance = null;

    static public void SaveLastAccessQuestByGroupId(int groupId)
    {
        // If no cell matches the group id, nothing is saved.
        QuestTreeMapCell cell = QuestTreeMapCell.GetCellByGroupId(groupId);
        if (cell != null)
        {
            SaveLastAccessQuest(cell);
        }
    }
    
    static public void SaveLastAccessQuest(QuestTreeMapGenre.QuestGenreType genreType, int stageNum, int columnNum)
    {
        SetLastAccessGenreType(genreType, stageNum, columnNum);
    }

    static public QuestTreeMapGenre.QuestGenreType GetLastAccessGenreType()
    {
        return (QuestTreeMapGenre.QuestGenreType)SystemFunction.LoadLocalInt(KEY_LAST_GENRE, (int)QuestMain.DEFAULT_GENRE);
    }

    static public int GetLastAccessStageNum(QuestTreeMapGenre.QuestGenreType genreType)
    {
        if (genreType == QuestTreeMapGenre.QuestGenreType.NONE)
        {
            return QuestTreeMapStage.MIN_STAGE_NUM;
        }
        // When the stage key is absent, this returns MIN_STAGE_NUM (1).
        return SystemFunction.LoadLocalInt(QuestTreeMapLocalStrage.genreTypeToSaveStageNumKey[genreType], QuestTreeMapStage.MIN_STAGE_NUM);
    }

    static public int GetLastAccessFocusColumn(QuestTreeMapGenre.QuestGenreType genreType, int stageNum)
    {
        // NONE is returned early because GetFocusPositionKey throws for it (no focus key in the
        // table).
        if (genreType == QuestTreeMapGenre.QuestGenreType.NONE)
        {
            return 1;
        }
        string saveKey = GetFocusPositionKey(genreType, stageNum);
        return SystemFunction.LoadLocalInt(saveKey, 1);
    }

    static public void DeleteQuestTreeMapLocalInfo()
    {
        if (SystemFunction.HasLocalKey(QuestTreeMapLocalStrage.KEY_LAST_GENRE))
        {
            SystemFunction.DeleteLocalKey(QuestTreeMapLocalStrage.KEY_LAST_GENRE);
        }

        // Loops over the keys of the stage-key table, so it covers the five genres listed there
        // and never NONE.
        foreach (QuestTreeMapGenre.QuestGenreType type in QuestTreeMapLocalStrage.genreTypeToSaveStageNumKey.Keys)
        {
            string saveKey = QuestTreeMapLocalStrage.genreTypeToSaveStageNumKey[type];
			// The stage number is read before its key is deleted because it sets the upper bound
			// of the focus-key loop below.
			int lastAccessStageNum = SystemFunction.LoadLocalInt(saveKey, QuestTreeMapStage.MIN_STAGE_NUM);
            SystemFunction.DeleteLocalKey(saveKey);

            // For example, if BATTLE's stored last stage is 3, this deletes
            // quest_map_last_focus_in_battle_001 through _003. Focus keys for stages above the
            // stored value are not reached.
            for (int i=QuestTreeMapStage.MIN_STAGE_NUM; i<=lastAccessStageNum; i++)
            {
                string saveKeyFocus = GetFocusPositionKey(type, i);
                SystemFunction.DeleteLocalKey(saveKeyFocus);
            }
        }

        // Clear-effect flags are removed only for the group ids currently held in
        // QuestTreeMapCell.s_groupIdToCellDict.
        foreach (int groupId in QuestTreeMapCell.s_groupIdToCellDict.Keys)
        {
            RemovePlayedClearEffectGroupId(groupId);
        }
        SystemFunction.Save();
    }

    /// <summary>
    /// Prefix of the clear-effect keys. The full key is the prefix plus the group id, so group 42
    /// gives "watched_clear_effect_save_key_42".
    /// </summary>
    static readonly string playedClearEffectSaveKey = "watched_clear_effect_save_key_";
    static public void SavePlayeddClearEffectGroupId(int groupId)
    {
        // IsPlayedClearEffectQuest checks only whether the key exists. The stored value is just
        // the group id itself.
        SystemFunction.SaveLocalInt(getKeyForPlayedClearEffectQuest(groupId), groupId);
    }

    static public bool IsPlayedClearEffectQuest(int groupId)
    {
        return SystemFunction.HasLocalKey(getKeyForPlayedClearEffectQuest(groupId));
    }

    static public void RemovePlayedClearEffectGroupId(int groupId)
    {
        string saveKey = getKeyForPlayedClearEffectQuest(groupId);
        if (SystemFunction.HasLocalKey(saveKey))
        {
            SystemFunction.DeleteLocalKey(saveKey);
        }
    }

    /// <summary>
    /// Returns true only when the last-genre key exists, that genre's stage key exists, and the
    /// focus key for the stored stage exists.
    /// </summary>
    static public bool HasInfo()
    {
        if (SystemFunction.HasLocalKey(KEY_LAST_GENRE))
        {

            // The DEFAULT_GENRE fallback is not reached here, because the key's presence was
            // checked just above.
            QuestTreeMapGenre.QuestGenreType lastGenreType = (QuestTreeMapGenre.QuestGenreType)SystemFunction.LoadLocalInt(KEY_LAST_GENRE, (int)QuestMain.DEFAULT_GENRE);
            
            string stageNumKey = genreTypeToSaveStageNumKey[lastGenreType];
            if (SystemFunction.HasLocalKey(stageNumKey))
            {
                int lastStageNum = SystemFunction.LoadLocalInt(stageNumKey, QuestTreeMapStage.MIN_STAGE_NUM);
                string focusKey = GetFocusPositionKey(lastGenreType, lastStageNum);
                
                if (SystemFunction.HasLocalKey(focusKey))
                { 
                    return true;
                }
                return false;
            }
            return false;
        }
        return false;
    }

    static private void SaveLastAccessQuest(QuestTreeMapCell cell)
    {
        QuestTreeMapGenre.QuestGenreType genreType = cell.GenreType;
        int stageNum = cell.Stage.Num;
        int columnNum = cell.ColumnNum;
        SetLastAccessGenreType(genreType, stageNum, columnNum);
    }

    /// <summary>
    /// The one-argument and two-argument overloads default the stage to MIN_STAGE_NUM and the
    /// column to 1.
    /// </summary>
    static private void SetLastAccessGenreType(QuestTreeMapGenre.QuestGenreType genreType)
    {
        SetLastAccessGenreType(genreType, QuestTreeMapStage.MIN_STAGE_NUM);
    }

    static private void SetLastAccessGenreType(QuestTreeMapGenre.QuestGenreType genreType, int stageNum)
    {
        SetLastAccessGenreType(genreType, stageNum, 1);
    }

    /// <summary>
    /// Every save path ends here. Stage and focus are written under the genre's own keys, so saving
    /// one genre leaves the positions stored for other genres unchanged.
    /// </summary>
    static private void SetLastAccessGenreType(QuestTreeMapGenre.QuestGenreType genreType, int stageNum, int column)
    {
        SystemFunction.SaveLocalInt(QuestTreeMapLocalStrage.KEY_LAST_GENRE, (int)genreType);
        SetLastAccessStageNum(genreType, stageNum, column);
    }

    static private void SetLastAccessStageNum(QuestTreeMapGenre.QuestGenreType genreType, int stageNum)
    {
        SetLastAccessStageNum(genreType, stageNum, 1);
    }

    static private void SetLastAccessStageNum(QuestTreeMapGenre.QuestGenreType genreType, int stageNum, int column)
    {
        SystemFunction.SaveLocalInt(genreTypeToSaveStageNumKey[genreType], stageNum);
        SetLastAccessFocusColumn(genreType, stageNum, column);
    }

    /// <summary>
    /// Save runs after the write, so each save path is flushed to storage at once.
    /// </summary>
    static private void SetLastAccessFocusColumn(QuestTreeMapGenre.QuestGenreType genreType, int stageNum, int column)
    {
        string saveKey = GetFocusPositionKey(genreType, stageNum);
        if (genreType != QuestTreeMapGenre.QuestGenreType.NONE)
        {
            SystemFunction.SaveLocalInt(saveKey, column);
        }
        SystemFunction.Save();
    }

    static private string GetFocusPositionKey(QuestTreeMapGenre.QuestGenreType genreType, int stageNum)
    {
        // The stage number is zero-padded to three digits, so ACTION stage 7 gives
        // "quest_map_last_focus_in_action_007".
        return genreTypeToSaveFocustPositionKey[genreType] + "_" + stageNum.ToString("D3");
    }

    static string getKeyForPlayedClearEffectQuest(int questId)
    {
        return playedClearEffectSaveKey + questId;
    }
}

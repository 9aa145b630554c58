/*
 * Holds the cells of one route (Main, Upper or Bottom) of a stage's tree map, keyed by column
 * number. SetCell stores a cell and tracks the highest column seen, and LastCell and IsClear read
 * the cell at that column. GetTipCell scans the columns from highest to lowest to choose the cell
 * the map should point at.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestTreeMapRoot
{
    public enum RootType
    {
        NONE = -1,
        Main,
        Upper,
        Bottom,
    }

    public QuestTreeMapRoot(RootType rootType)
    {
        this.rootType = rootType;
        columnList = new List<int>();
        columnToQuestTreeMapCellDict = new Dictionary<int, QuestTreeMapCell>();
    }

    RootType rootType;

    /// <summary>
    /// Starts at 1 and only increases in SetCell. With no cells stored, LastCell looks up column 1
    /// and returns null.
    /// </summary>
    int maxColumn = 1;

    /// <summary>
    /// Each SetCell call appends here, so a column set twice appears twice in this list, while the
    /// dictionary keeps only the latest cell for it.
    /// </summary>
    List<int> columnList;
    Dictionary<int, QuestTreeMapCell> columnToQuestTreeMapCellDict;


    public RootType Type
    {
        get
        {
            return rootType;
        }
    }

    public int MaxColumn
    {
        get
        {
            return maxColumn;
        }
    }

    public QuestTreeMapCell LastCell
    {
        get
        {
            if (columnToQuestTreeMapCellDict.ContainsKey(maxColumn))
            {
                return columnToQuestTreeMapCellDict[maxColumn];
            }

            return null;
        }
    }

    /// <summary>
    /// False when no cell sits at the highest column. Otherwise it is that cell's IsReceivedPrize.
    /// </summary>
    public bool IsClear
    {
        get
        {
            if (LastCell == null)
            {
                return false;
            }
            return LastCell.IsReceivedPrize;
        }
    }

    public Dictionary<int, QuestTreeMapCell> ColumnToQuestTreeMapCellDict
    {
        get
        {
            return columnToQuestTreeMapCellDict;
        }
    }

    public void SetCell(int column, QuestTreeMapCell cell)
    {

        if (columnToQuestTreeMapCellDict.ContainsKey(column))
        {
            columnToQuestTreeMapCellDict[column] = cell;
        }
        else
        {
            columnToQuestTreeMapCellDict.Add(column, cell);
        }

        columnList.Add(column);

        if (column > maxColumn)
        {
            maxColumn = column;
        }
    }

	public void ClearAllianceMemberInfo()
	{
		if (columnToQuestTreeMapCellDict != null)
		{
			foreach (QuestTreeMapCell cell in columnToQuestTreeMapCellDict.Values)
			{
				cell.ClearAllianceMemberInfo();
			}
		}
	}

    public QuestTreeMapCell GetTipCell()
    {
        // Sort followed by Reverse gives descending order, so columns {2,5,1} are scanned as 5, 2,
        // 1. The list is reordered in place.
        columnList.Sort();
        columnList.Reverse();
        foreach (int column in columnList)
        {
            QuestTreeMapCell cell = columnToQuestTreeMapCellDict[column];

            // クリアしていたらGO なのでその場で返す
            if ((Type == RootType.Main) && ((column == maxColumn)) && cell.IsCompleted)
			{
                return cell;
            }

            // 開放済みのクエストに対する調査
            if (cell.IsQuestOpened)
            {
                // 新規、報酬未回収、出現演出はカーソル表示
                if (cell.IsNew || (cell.IsReceivedPrize == false) || cell.IsAppeared)
                {
                    return cell;
                }
            }


            // Column 1 is the fallback when the scan reaches it. If there is no column 1 and
            // nothing else matched, the result is null.
            if (column == 1)
            {
                //　だめでも先頭を返す
                return cell;
            }
        }

        return null;
    }
}

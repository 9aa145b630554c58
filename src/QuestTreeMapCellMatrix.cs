/*
 * Holds the cells of one stage in a grid addressed by root row and column. SetCell is the only
 * writer. It stores the cell by position and records the group id's position in a static
 * dictionary shared by all matrices. It also hands the cell to its root, whose column dictionary
 * OperateQuestCell later walks. Row and Column are derived from the roots added so far.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuestTreeMapCellMatrix
{
    /// <summary>
    /// Largest RootType value among the roots present, or 0 when there are none; it is an enum
    /// value, not a count of rows.
    /// </summary>
    public int Row
    {
        get
        {
            int row = 0;
            foreach (QuestTreeMapRoot root in rootTypeToRootDict.Values)
            {
                row = Mathf.Max(row, (int) root.Type);
            }
            return row;
        }
    }

    /// <summary>
    /// Largest MaxColumn among the roots, or 0 when empty.
    /// </summary>
    public int Column
    {
        get
        {
            int column = 0;

            foreach (QuestTreeMapRoot root in rootTypeToRootDict.Values)
            {
                column = Mathf.Max(column, root.MaxColumn);
            }

            return column;
        }
    }

    private Dictionary<QuestTreeMapCellPosition, QuestTreeMapCell> positionToQuestCellDict;
    private Dictionary<QuestTreeMapRoot.RootType, QuestTreeMapRoot> rootTypeToRootDict;
    /// <summary>
    /// Read by QuestTreeMapCell.GetRoadType; a group id placed in two matrices keeps the last
    /// position.
    /// </summary>
    private static Dictionary<int, QuestTreeMapCellPosition> s_groupIdToPositionDict = new Dictionary<int,QuestTreeMapCellPosition>();
    public QuestTreeMapCellMatrix()
    {
        positionToQuestCellDict = new Dictionary<QuestTreeMapCellPosition, QuestTreeMapCell>();
        rootTypeToRootDict = new Dictionary<QuestTreeMapRoot.RootType, QuestTreeMapRoot>();
    }

    public static QuestTreeMapCellPosition GetPositionByGroupId (int groupId) {
        if(s_groupIdToPositionDict.ContainsKey(groupId)) {
            return  s_groupIdToPositionDict[groupId];
        }
        return QuestTreeMapCellPosition.IGNORE_CELL_POSITION;
    }

    /// <summary>
    /// Struct positions compare by their root and column fields, so a freshly built key finds the
    /// stored cell.
    /// </summary>
    public QuestTreeMapCell GetCell(QuestTreeMapRoot.RootType rootType, int column)
    {
        QuestTreeMapCellPosition pos = new QuestTreeMapCellPosition(
            rootType, column);
        if(positionToQuestCellDict.ContainsKey(pos)) {
            return positionToQuestCellDict[pos];
        }
        return null;
    }

    public void SetCell(QuestTreeMapRoot mapRoot, int column, QuestTreeMapCell cell)
    {
        QuestTreeMapCellPosition pos = new QuestTreeMapCellPosition(
            mapRoot.Type, column);

        if(positionToQuestCellDict.ContainsKey(pos)) {
            positionToQuestCellDict[pos] = cell;
        } else {
            positionToQuestCellDict.Add(pos, cell);
        }

        int groupId = cell.GroupId;
        if(s_groupIdToPositionDict.ContainsKey(groupId)) {
            s_groupIdToPositionDict[groupId] = pos;
        } else {
            s_groupIdToPositionDict.Add(groupId, pos);
        }

        mapRoot.SetCell(column, cell);

        // The first root object added for a type is kept, even if later calls pass a different
        // object of the same type.
        if(!rootTypeToRootDict.ContainsKey(mapRoot.Type)) {
            rootTypeToRootDict.Add(mapRoot.Type, mapRoot);
        }
    }

    public QuestTreeMapRoot GetRootInfoByRootType(QuestTreeMapRoot.RootType rootType)
    {
        QuestTreeMapRoot root = null;
        rootTypeToRootDict.TryGetValue(rootType, out root);
        return root;
    }

    /// <summary>
    /// Visits cells through each root's own column dictionary, not through positionToQuestCellDict.
    /// </summary>
    public void OperateQuestCell(Action<QuestTreeMapCell> operate) {

        foreach (QuestTreeMapRoot root in rootTypeToRootDict.Values)
        {
            foreach (QuestTreeMapCell cell in root.ColumnToQuestTreeMapCellDict.Values)
            {
                operate.Invoke(cell);
            }
        }
    }
}

/*
 * Describes one numbered stage of a quest tree map genre: its title, picture id and cell matrix.
 * It also finds neighbouring stages through the owning genre's GetStage. The clear state and the
 * tip cell both come from the Main route of the cell matrix, and GetLeftQuestNum counts the cells
 * that still call for the player's attention.
 */
using System;
using UnityEngine;

public class QuestTreeMapStage
{
    /// <summary>
    /// Lowest stage number. QuestTreeMapLocalStrage also uses it as its default stage.
    /// </summary>
    public static readonly int MIN_STAGE_NUM = 1;
    public QuestTreeMapStage(QuestTreeMapGenre genre, int num, string title, string picId, QuestTreeMapCellMatrix cellMatrix)
    {
        this.genre = genre;
        this.num = num;
        this.title = title;
        this.picId = picId;
        this.cellMatrix = cellMatrix;

        this.isCleared = false;
    }

    QuestTreeMapGenre genre;

    int num;
    string title;
    string picId;

    QuestTreeMapCellMatrix cellMatrix;
    bool isCleared ;


    public QuestTreeMapGenre Genre
    {
        get
        {
            return genre;
        }
    }

    public QuestTreeMapGenre.QuestGenreType GenreType
    {
        get
        {
            return genre.Type;
        }
    }

    public int Num
    {
        get
        {
            return num;
        }
    }

    public string Title
    {
        get
        {
            return title;
        }

        set
        {
            title = value;
        }
    }

    public string PicId
    {
        get
        {
            return picId;
        }

        set
        {
            picId = value;
        }
    }

    public QuestTreeMapCellMatrix CellMatrix
    {
        get
        {
            return cellMatrix;
        }
    }

    /// <summary>
    /// The getter only ever sets the flag to true. That happens when the genre's arrival stage
    /// equals its last stage and the Main route's last cell has its prize received. Once true, the
    /// flag stays true until the setter writes false. The check compares the genre's numbers, not
    /// this stage's own num.
    /// </summary>
    public bool IsCleared
    {
        get
        {
            if (genre.ArrivalStageNum == genre.LastStageNum)
            {
                QuestTreeMapRoot mainRoot = this.cellMatrix.GetRootInfoByRootType(QuestTreeMapRoot.RootType.Main);
                if (mainRoot != null)
                {
                    QuestTreeMapCell lastCell = mainRoot.LastCell;
                    if (lastCell != null)
                    {
                        if (lastCell.IsReceivedPrize)
                        {
                            this.isCleared = true;
                        }
                    }
                }

            }

            return isCleared;
        }

        set
        {
            this.isCleared = value;
        }
    }

    public bool IsLatestStage
    {
        get
        {
            // True when this stage's number equals the genre's arrival stage number.
            return num == genre.ArrivalStageNum;
        }
    }

    public bool HasNextStage
    {
        get
        {
            return genre.GetStage(this.num + 1) != null;
        }
    }

    public bool HasPreviousStage
    {
        get
        {
            // A stage at or below MIN_STAGE_NUM reports no previous stage without querying the
            // genre.
            if (this.num <= MIN_STAGE_NUM)
            {
                return false;
            }
            return genre.GetStage(this.num - 1) != null;
        }
    }

    public QuestTreeMapCell TipQuestCellOnMainRoot
    {
        get
        {
            if (this.CellMatrix != null)
            {
                QuestTreeMapRoot mainRoot = this.CellMatrix.GetRootInfoByRootType(QuestTreeMapRoot.RootType.Main);
                if (mainRoot != null)
                {
                    return mainRoot.GetTipCell();
                }
            }

            return null;
        }
    }

    /// <summary>
    /// When the method returns false, stage is null.
    /// </summary>
    public bool TryGetNextStage(out QuestTreeMapStage stage)
    {
        stage =  genre.GetStage(this.num + 1);
        return stage != null;
    }
    /// <summary>
    /// The result depends only on genre.GetStage(num - 1), with no MIN_STAGE_NUM check, so stage 1
    /// asks the genre for stage 0.
    /// </summary>
    public bool TryGetPreviousStage(out QuestTreeMapStage stage)
    {
        stage = genre.GetStage(this.num - 1);
        return stage != null;
    }

    /// <summary>
    /// 未挑戦クエスト数
    /// </summary>
    /// <returns></returns>
    public int GetLeftQuestNum()
    {
        int num = 0;

        this.cellMatrix.OperateQuestCell((cell) =>
        {
            // Counts cells that are new, appearing or newly cleared, or completed with the prize
            // not yet received. A cell that matches several conditions is counted once.
            if (cell.IsNew || cell.IsAppeared || cell.IsNewClear || (cell.IsCompleted && !cell.IsReceivedPrize))
            {
                num++;
            }
        });

        return num;
    }

	/// <summary>
	/// Only the cells of the Main route are cleared.
	/// </summary>
	public void ClearAllianceMemberInfo()
	{
		if (this.CellMatrix != null)
		{
			QuestTreeMapRoot mainRoot = this.CellMatrix.GetRootInfoByRootType(QuestTreeMapRoot.RootType.Main);
			if (mainRoot != null)
			{
				mainRoot.ClearAllianceMemberInfo();
			}
		}
	}

}

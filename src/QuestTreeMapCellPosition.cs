/// <summary>
/// Immutable grid coordinate made of a root row and a column, used as a dictionary key and to find
/// the neighbouring squares for road directions. Rows stack Bottom, Main, Upper. Up and Down step
/// one row along that order and return IGNORE_CELL_POSITION past either end. Right only adds one to
/// the column, with no upper bound.
/// </summary>
public struct QuestTreeMapCellPosition
{
	public QuestTreeMapCellPosition(QuestTreeMapRoot.RootType rootType,	int column)
    {
        root = rootType;
        this.column = column;
    }
	
	/// <summary>
	/// IGNORE_CELL_POSITION uses column 0, below this minimum, so it sits outside the valid column
	/// range.
	/// </summary>
	public const int MIN_COLUMN = 1;
    // 不明値、無効値が設定されたときの処理

    public static readonly QuestTreeMapCellPosition IGNORE_CELL_POSITION =
        new QuestTreeMapCellPosition(QuestTreeMapRoot.RootType.NONE, 0);

    private QuestTreeMapRoot.RootType root;
    private int column;

    public QuestTreeMapRoot.RootType RootType { get { return root; } }

    public int Column { get { return column; } }

    public QuestTreeMapCellPosition Up { get { return GetUpPosition(); } }
	public QuestTreeMapCellPosition Right { get { return GetRightPosition(); } }
	public QuestTreeMapCellPosition Down { get { return GetDownPosition(); } }

	/// <summary>
	/// For a root outside the three listed, including NONE, rootType stays NONE and the result is
	/// (NONE, column).
	/// </summary>
	private QuestTreeMapCellPosition GetUpPosition() {

		QuestTreeMapRoot.RootType rootType = QuestTreeMapRoot.RootType.NONE;
        switch (root)
        {
            case QuestTreeMapRoot.RootType.Bottom:
                rootType = QuestTreeMapRoot.RootType.Main;
                break;
            case QuestTreeMapRoot.RootType.Main:
                rootType = QuestTreeMapRoot.RootType.Upper;
                break;
            case QuestTreeMapRoot.RootType.Upper:
                return IGNORE_CELL_POSITION;
        }

        return new QuestTreeMapCellPosition(rootType, column);
	}

	/// <summary>
	/// For example, (Main, 3) gives (Main, 4), whether or not that column holds a cell.
	/// </summary>
	private QuestTreeMapCellPosition GetRightPosition() {
		return new QuestTreeMapCellPosition(root, column + 1);
	}

	private QuestTreeMapCellPosition GetDownPosition() {
		QuestTreeMapRoot.RootType rootType = QuestTreeMapRoot.RootType.NONE;
        switch (root)
        {
            case QuestTreeMapRoot.RootType.Upper:
                rootType = QuestTreeMapRoot.RootType.Main;
                break;
            case QuestTreeMapRoot.RootType.Main:
                rootType = QuestTreeMapRoot.RootType.Bottom;
                break;
            case QuestTreeMapRoot.RootType.Bottom:
                return IGNORE_CELL_POSITION;
        }

        return new QuestTreeMapCellPosition(rootType, column);
	}
}

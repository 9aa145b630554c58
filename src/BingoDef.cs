/*
 * Holds bingo constants and LineState, which reads a 3x3 board given as a flat row-major array,
 * records which rows, columns and diagonals are fully complete, and marks the tiles of those lines
 * in place.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>ビンゴ定義クラス</summary>
public class BingoDef
{
    public class LineState
    {
        public bool[] VerticalLineState = new bool[3];
        public bool[] HorizontalLineState = new bool[3];
        public bool[] DiagonalLineState = new bool[2];

        public LineState()
        {
        }

        /// <summary>
        /// Any nonzero complete_flg counts as complete; tiles of finished lines are rewritten to 2
        /// in the caller's array, and because 2 is still nonzero the later column and diagonal
        /// checks see the same board.
        /// </summary>
        public LineState(SSvBattleBingoMass[] tiles)
        {
            var elems = Enumerable.Range(0, 3).ToList();

            // The index is row*3+column, so row 1, column 2 reads tiles[5]; the array must hold at
            // least nine entries.
            Func<int, int, SSvBattleBingoMass> tile = (row, column) => { return tiles[row * 3 + column]; };

            // 横
            elems.Where(row => elems.All(column => tile(row, column).complete_flg != 0)).ToList().ForEach(row =>
            {
                elems.ForEach(column => tile(row, column).complete_flg = 2);
                HorizontalLineState[row] = true;
            });

            // 縦
            elems.Where(column => elems.All(row => tile(row, column).complete_flg != 0)).ToList().ForEach(column =>
            {
                elems.ForEach(row => tile(row, column).complete_flg = 2);
                VerticalLineState[column] = true;
            });

            // 左斜め
            if (elems.All(item => tile(item, item).complete_flg != 0))
            {
                elems.ForEach(item => tile(item, item).complete_flg = 2);
                DiagonalLineState[0] = true;
            }

            // 右斜め
            if (elems.All(item => tile(item, 2 - item).complete_flg != 0))
            {
                elems.ForEach(item => tile(item, 2 - item).complete_flg = 2);
                DiagonalLineState[1] = true;
            }
        }

        public int TotalLineCount
        {
            get
            {
                // A board with only the top row and the first column complete gives 1 vertical + 1
                // horizontal + 0 diagonal = 2.
                return VerticalLineState.Count(x => x) + HorizontalLineState.Count(x => x) + DiagonalLineState.Count(x => x);
            }
        }
    }

    // ビンゴリソースパス
    public const string ResourcePath = "Assets/Resources/Prefabs/Bingo/";

    // ビンゴシート種別
    public enum BingoSheetType
    {
        Personal = 0,  // 個人ビンゴシート
        Alliance = 1,  // 連合ビンゴシート
    }
};

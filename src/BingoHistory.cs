/*
 * Persists, per sheet ID, the last seen tile flags and completed lines of a 3x3 bingo sheet, and
 * compares each new board against them to find tiles that became complete since the previous call.
 * State is loaded lazily from user storage into a static dictionary, updated in place by
 * GetNewButtonList, and the whole dictionary is rewritten as one Base64 binary string after each
 * comparison. Because the stored state is overwritten on every call, a second call with the same
 * board returns no new tiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;

/// <summary>ビンゴのシート状態を管理するクラス</summary>
public static class BingoHistory
{
    /// <summary>
    /// Key under which the Base64 snapshot is kept in user storage.
    /// </summary>
    private const string StorageKey = "BingoHistory";

    /// <summary>シートの状態を保持するクラス</summary>
    class SheetState
    {
        public SheetState()
        {
            TileState = new int[3, 3];
            LineState = new BingoDef.LineState();
        }

        public int[,] TileState { get; set; }
        public BingoDef.LineState LineState { get; set; }

        /// <summary>
        /// Reads exactly the layout ToWriter produces: nine Int32 tile flags, then three vertical,
        /// three horizontal and two diagonal booleans; changing the order in either method makes
        /// previously stored data decode wrongly.
        /// </summary>
        public static SheetState FromReader(BinaryReader reader)
        {
            var state = new SheetState();
            // 新規タイルを判定用にもつ
            for (int row = 0; row < 3; ++row)
            {
                for (int column = 0; column < 3; ++column)
                {
                    // Cells go in as [column, row] in the same loop order ToWriter uses, so a save
                    // and load round trip restores every cell to its place.
                    state.TileState[column, row] = reader.ReadInt32();
                }
            }

            // 縦
            for (int i = 0; i < 3; ++i)
            {
                state.LineState.VerticalLineState[i] = reader.ReadBoolean();
            }

            // 横
            for (int i = 0; i < 3; ++i)
            {
                state.LineState.HorizontalLineState[i] = reader.ReadBoolean();
            }

            // 斜め
            state.LineState.DiagonalLineState[0] = reader.ReadBoolean();
            state.LineState.DiagonalLineState[1] = reader.ReadBoolean();

            return state;
        }

        public void ToWriter(BinaryWriter writer)
        {
            // 新規タイルを判定用にもつ
            for (int row = 0; row < 3; ++row)
            {
                for (int column = 0; column < 3; ++column)
                {
                    writer.Write(TileState[column, row]);
                }
            }

            // 縦
            for (int i = 0; i < 3; ++i)
            {
                writer.Write(LineState.VerticalLineState[i]);
            }

            // 横
            for (int i = 0; i < 3; ++i)
            {
                writer.Write(LineState.HorizontalLineState[i]);
            }

            // 斜め
            writer.Write(LineState.DiagonalLineState[0]);
            writer.Write(LineState.DiagonalLineState[1]);
        }
    }

    /// <summary>
    /// Null until first access; GetSavedSheetState and SaveSheetState both load it on demand.
    /// </summary>
    static Dictionary<int, SheetState> SavedSheetState = null;

    /// <summary>新規達成のボタンだけが true になったリストを返す</summary>
    /// <returns>タイルのサイズと同じ bool 配列</returns>
    public static bool[,] GetNewButtonList(int sheetID, SSvBattleBingoMass[] newTileStatus, BingoDef.LineState newLineState)
    {
        var newStatus = new bool[3, 3];
        var currentSheet = GetSavedSheetState(sheetID);
        for (var column = 0; column < 3; ++column)
        {
            for (var row = 0; row < 3; ++row)
            {
                var index = row * 3 + column;
                // A tile counts as new when its flag rises, or falls while staying above zero:
                // saved 0 to new 1 and saved 2 to new 1 are both new, while 2 to 2 or 1 to 0 are
                // not.
                if (newTileStatus[index].complete_flg > currentSheet.TileState[row, column] ||
                    (newTileStatus[index].complete_flg < currentSheet.TileState[row, column] &&
                     newTileStatus[index].complete_flg > 0))
                {
                    newStatus[row, column] = true;
                }
                // The saved instance is the one held in the dictionary, so this write already
                // updates the cache before SaveSheetState runs.
                currentSheet.TileState[row, column] = newTileStatus[index].complete_flg;
            }
        }

        for (int i = 0; i < 3; ++i)
        {
            // A line seen complete for the first time lights all three of its tiles, even tiles
            // whose own flag did not change; vertical line i is column i.
            if (newLineState.VerticalLineState[i] && !currentSheet.LineState.VerticalLineState[i])
            {
                for (int row = 0; row < 3; ++row)
                {
                    newStatus[row, i] = true;
                }
            }
            currentSheet.LineState.VerticalLineState[i] = newLineState.VerticalLineState[i];
        }

        for (int i = 0; i < 3; ++i)
        {
            if (newLineState.HorizontalLineState[i] && !currentSheet.LineState.HorizontalLineState[i])
            {
                for (int column = 0; column < 3; ++column)
                {
                    newStatus[i, column] = true;
                }
            }
            currentSheet.LineState.HorizontalLineState[i] = newLineState.HorizontalLineState[i];
        }

        if (newLineState.DiagonalLineState[0] && !currentSheet.LineState.DiagonalLineState[0])
        {
            for (int i = 0; i < 3; ++i)
            {
                newStatus[i, i] = true;
            }
        }
        currentSheet.LineState.DiagonalLineState[0] = newLineState.DiagonalLineState[0];

        if (newLineState.DiagonalLineState[1] && !currentSheet.LineState.DiagonalLineState[1])
        {
            for (int i = 0; i < 3; ++i)
            {
                // The anti-diagonal marks (0,2), (1,1) and (2,0).
                newStatus[i, 2-i] = true;
            }
        }
        currentSheet.LineState.DiagonalLineState[1] = newLineState.DiagonalLineState[1];

        SaveSheetState(sheetID, currentSheet);

        return newStatus;
    }

    public static void ResetSavedSheetState()
    {
    }

    static SheetState GetSavedSheetState(int sheetID)
    {
        if (SavedSheetState == null)
        {
            LoadSheetState();
        }

        // An unseen sheet gets an all-zero state that is cached at once but reaches storage only
        // on the next save.
        if (!SavedSheetState.ContainsKey(sheetID))
        {
            var newSheet = new SheetState();
            SavedSheetState[sheetID] = newSheet;

            return newSheet;
        }
        return SavedSheetState[sheetID];
    }

    static void SaveSheetState(int sheetID, SheetState sheetState)
    {
        if (SavedSheetState == null)
        {
            LoadSheetState();
        }
        SavedSheetState[sheetID] = sheetState;

        // Layout: sheet count, then per sheet its ID, nine Int32 flags and eight one-byte
        // booleans, 48 bytes each; two sheets make 4 + 2*48 = 100 bytes, or 136 Base64 characters.
        var memStream = new MemoryStream();

        // Any exception while encoding or saving is swallowed; the cached dictionary keeps the
        // update even if storage does not.
        try
        {
            using (var bw = new BinaryWriter(memStream, System.Text.Encoding.UTF8))
            {
                bw.Write(SavedSheetState.Count);
                foreach (var kv in SavedSheetState)
                {
                    bw.Write(kv.Key);
                    kv.Value.ToWriter(bw);
                }
            }

            // MemoryStream.ToArray remains valid after disposing the writer has closed the stream.
            string storageString = Convert.ToBase64String(memStream.ToArray());
            SystemFunction.SaveUserString(StorageKey, storageString);
            SystemFunction.Save();
        }
        catch (Exception)
        {
        }
    }

    static void LoadSheetState()
    {
        // The dictionary is replaced before reading, so a load discards any cached states.
        SavedSheetState = new Dictionary<int, SheetState>();

        string storageString = SystemFunction.LoadUserString(StorageKey, String.Empty);
        // Data too short or not valid Base64 throws inside the try; the catch keeps whatever
        // sheets were fully read before the failure, possibly none.
        try
        {
            using (MemoryStream memStream = new MemoryStream(Convert.FromBase64String(storageString)))
            using (BinaryReader br = new BinaryReader(memStream, System.Text.Encoding.UTF8))
            {
                int count = br.ReadInt32();
                for (var i = 0; i < count; ++i)
                {
                    var sheetId = br.ReadInt32();
                    SavedSheetState[sheetId] = SheetState.FromReader(br);
                }
            }
        }
        catch (Exception)
        {
        }
    }
}

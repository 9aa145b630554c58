/*
 * Space-map variant of the war selection map. Initialize sets up the base map with a fixed 2200 by
 * 1280 extent and applies siege status from the space area type. GetArea turns a view id from 1 to
 * 9 into a world area by matching the area's name against a string constant, and the button and
 * direction lookups both go through it. Adding a stage therefore needs a new constant and a new
 * case in GetArea.
 */
using System;
using UnityEngine;

/// <summary>
/// 宇宙マップ
/// </summary>
public class WarSelectionSpaceMap : WarSelectionMapBase {
	
    // 空間ステージ名
    private const string UNKNOWN = "UNKNOWN"; // 不明
    /// <summary>
    /// Each constant must equal an m_WorldArea entry's name exactly, because GetArea matches with
    /// case-sensitive Equals; no view id maps to UNKNOWN.
    /// </summary>
    private const string SOLOMON = "SOLOMON"; // ソロモン
    private const string A_BAOA_QU = "A_BAOA_QU"; // ア・バオア・クー
    private const string SIDE_3 = "SIDE_3"; // サイド3
    private const string MOON = "MOON"; // 月
    private const string UNIUS_7 = "UNIUS_SEVEN"; // ユニウスセブン
    private const string HELIOPOLIS = "HELIOPOLIS"; // ヘリオポリス
    private const string LUNA_2 = "LUNA_TU"; // ルナⅡ
    private const string PLANT = "PLANT"; // プラント
    private const string YAKIN_DUE = "YAKIN_DUE";   // ヤキン

    // 宇宙マップのサイズ
    private const float SPACE_SIZE_X = 2200.0f;
    /// <summary>
    /// Both sizes are passed to InitializeCore as the map's extent.
    /// </summary>
    private const float SPACE_SIZE_Y = 1280.0f;

    /// <summary>初期化</summary>
    public override void Initialize(WarAreaDataModel dataModel, Vector2 screenSize) {
        InitializeCore(dataModel, SPACE_SIZE_X, SPACE_SIZE_Y, screenSize, 1);
        // Every area takes its siege status from the space area type's siege list.
        SetAreaSiege((int)RelatedStatus.SPACE);
    }

    protected override GameObject GetBattleAreaButton(int viewId) {
        WarSelectionMapBase.WorldArea area = GetArea(viewId);

        // An id with no case, or with no area of that name, gives null instead of a button.
        if (area != null) {
            return area.Button;
        }

        return null;
    }
    protected override StatusDirection GetBattleAreaStatusDirection(int viewId) {
        // This reads the area without a null check, so callers are expected to pass a viewId that
        // resolves.
        return GetArea(viewId).Direction;
    }
    protected override WarSelectionMapBase.WorldArea GetArea(int viewId) {
        WarSelectionMapBase.WorldArea                 area        = null;
        switch (viewId) {
        case 1: // ソロモン
            // Array.Find returns the first area with the matching name, so if names repeat, the
            // earliest entry wins.
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.SOLOMON));
            break;
        case 2: // ア・バオア・クー
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.A_BAOA_QU));
            break;
        case 3: // サイド３
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.SIDE_3));
            break;
        case 4: // 月
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.MOON));
            break;
        case 5: // ユニウスセブン
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.UNIUS_7));
            break;
        case 6: // ヘリオポリス
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.HELIOPOLIS));
            break;
        case 7: // ルナⅡ
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.LUNA_2));
            break;
        case 8: // プラント
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.PLANT));
            break;
        case 9: // ヤキンドゥーエ
            area        = Array.Find(m_WorldArea, t => t.name.Equals(WarSelectionSpaceMap.YAKIN_DUE));
            break;

        default:
            break;
        }
        return area;
    }
}

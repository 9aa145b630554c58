/*
 * Static helpers for the field map. They pack tile coordinates into a field ID and back, work out
 * fleet travel time and range from ship master data plus the player's battleship bonus, test unit
 * availability bit masks, and build the SSvUnit sent to the server from either server unit info or
 * a client Unit. They also resolve slot clashes among units at the same base and map battle side
 * IDs relative to the player. Travel time and range both rest on Grid.GeometricalDistance, and
 * FleetMoveSec reads the speed bonus through GetFleetMoveSpeedUpPercent. The class keeps no state;
 * besides their arguments the methods read PlayerContext, and only AdjustUnitPriority changes what
 * it is given, rewriting unit slots in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using FLEET_MOVE_STATE = FieldDef.FLEET_MOVE_STATE;
using UNIT_AVAILABLE_STATE_MASK = FieldDef.UNIT_AVAILABLE_STATE_MASK;


/// <summary>
/// フィールド関連の便利機能
/// </summary>
public class FieldUtil
{
    /// <summary>
    /// Keys of the pairs built by GetSceneArgs.
    /// </summary>
    public static readonly string keyArgWarInfo = "war_info";
    public static readonly string keyArgTutorialType = "tutorial_type";

    /// <summary>
    /// フィールド用シーンの起動パラメータを取得する
    /// </summary>
    /// <returns>起動パラメータ</returns>
    public static KeyValuePair<string, object>[] GetSceneArgs( int tutorialType = -1 )
    {
        // A negative tutorialType, including the default −1, leaves the tutorial pair out and
        // returns only the war info pair.
        if ( 0 <= tutorialType )
        {
            return new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>( keyArgWarInfo, PlayerContext.warInfo ),
                new KeyValuePair<string, object>( keyArgTutorialType, tutorialType ),
            };
        }

        return new KeyValuePair<string, object>[]
        {
            new KeyValuePair<string, object>( keyArgWarInfo, PlayerContext.warInfo ),
        };
    }

    /// <summary>
    /// FieldIDからcolへの変換
    /// </summary>
    /// <param name="field_id"></param>
    /// <returns></returns>
    public static int FieldID2Col(int field_id)
    {
        // Undoes ColRow2FieldID: 10031005 % 10000 = 1005, and subtracting 1000 gives col 5.
        int col = field_id % 10000 - 1000;
        return col;
    }

    /// <summary>
    /// FieldIDからrowへの変換
    /// </summary>
    /// <param name="field_id"></param>
    /// <returns></returns>
    public static int FieldID2Row(int field_id)
    {
        // 10031005 / 10000 = 1003 by integer division, and subtracting 1000 gives row 3.
        int row = field_id / 10000 - 1000;
        return row;
    }

    /// <summary>
    /// colとrowをFieldIDに変換する
    /// </summary>
    /// <param name="col"></param>
    /// <param name="row"></param>
    /// <returns></returns>
    public static int ColRow2FieldID(int col, int row)
    {
        // Offsets both parts by 1000, then puts col+1000 in the last four digits and row+1000
        // above them. For example, col 5 and row 3 give 1003 × 10000 + 1005 = 10031005. A col+1000
        // outside 0 to 9999 spills into the row digits.
        int v = (( row+1000 ) * 10000 + ( col+1000 ));
        return v;
    }

    public static Color Color_NG()
    {
        return Color.red;
    }

    /// <summary>
    /// Fleetの移動時間(秒)を求める
    /// </summary>
    public static int FleetMoveSec( FieldDef.Grid gridFrom, FieldDef.Grid gridTo, SSvBattleShipBaseData shipBaseData )
    {
        // Time grows linearly with straight-line distance and shrinks as speed rises. With
        // move_speed 100 and no bonus, each tile costs 100 / 200 × 120 = 60 seconds, so 5 tiles
        // take 300. A 25 percent bonus raises speed to 125, giving 100 / 225 × 120 × 5 ≈ 266.7,
        // floored to 266.
        float dist = gridFrom.GeometricalDistance( gridTo );
        float speed_m1000 = shipBaseData.move_speed;
        speed_m1000 *= 1.0f + GetFleetMoveSpeedUpPercent() * 0.01f;

        float result = 100.0f / (100.0f + speed_m1000) * 120.0f * dist;
        return Mathf.FloorToInt( result );
    }

    /// <summary>
    /// FleetのMove可/不可チェック
    /// </summary>
    /// <returns>移動可/不可</returns>
    public static bool IsFleetMovable( FieldDef.Grid gridFrom, FieldDef.Grid gridTo, SSvBattleShipBaseData shipBaseData )
    {
        float dist = gridFrom.GeometricalDistance( gridTo );
        int limit = shipBaseData.move_limit;

        if (PlayerContext.battleshipBonus != null)
        {
            limit += PlayerContext.battleshipBonus.move_limit;
        }

        // The test is strict: with move_limit 10 plus a bonus of 2, a target exactly 12 tiles away
        // is refused, while (11, 4), at about 11.7, is allowed.
        return ( dist < (float)limit );
    }

    /// <summary>
    /// 指定されたM.Sをユニットに編成できるか？
    /// </summary>
    /// <param name="availableState">M.Sの状態</param>
    /// <returns>調査結果</returns>
    public static bool IsUnitSortieEnable( UNIT_AVAILABLE_STATE_MASK availableState )
    {
        // Every bit other than NO_EN_PILOT and LAND_NG_EXISTS blocks a sortie. 0x80 alone passes,
        // 0x80 | 0x10 (NO_HP) fails, and NG fails because −1 sets all bits.
        if ( (availableState & ~(UNIT_AVAILABLE_STATE_MASK.NO_EN_PILOT|UNIT_AVAILABLE_STATE_MASK.LAND_NG_EXISTS)) == 0 )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 指定されたM.Sをユニットに入れ替えできるか？
    /// </summary>
    /// <param name="availableState">M.Sの状態</param>
    /// <returns>調査結果</returns>
    public static bool IsUnitAssignEnable( UNIT_AVAILABLE_STATE_MASK availableState )
    {
        // Only the three movement bits block a swap, so NO_HP or an exhausted pilot still allows
        // one, while NG fails because all its bits are set.
        if ( (availableState & (UNIT_AVAILABLE_STATE_MASK.SORTIEING|UNIT_AVAILABLE_STATE_MASK.RETURNING|UNIT_AVAILABLE_STATE_MASK.REINFORCING)) != 0 )
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// FleetMoveStateを求める
    /// </summary>
    /// <param name="fleetInfo">艦隊情報</param>
    /// <param name="targetGrid">対象座標UI情報</param>
    /// <param name="shipBaseData">ユニット出撃母艦マスターデータ</param>
    /// <returns>艦隊状態</returns>
    public static FLEET_MOVE_STATE GetFleetMoveState(FieldDef.Fleet fleetInfo, FieldDef.Grid targetGrid, SSvBattleShipBaseData shipBaseData)
    {
        FLEET_MOVE_STATE state = FLEET_MOVE_STATE.NONE;
        // Any null argument gives NONE. A fleet with a valid target is reported as MOVING without
        // any range check, and otherwise the range test chooses between MOVE_OK and TOO_FAR.
        if (fleetInfo != null && targetGrid != null && shipBaseData != null)
        {
            if(fleetInfo.tgtGrid != null && fleetInfo.tgtGrid.isValid())
            {
                // 移動中
                state = FLEET_MOVE_STATE.MOVING;
            }
            else
            {
                if (FieldUtil.IsFleetMovable(fleetInfo.grid, targetGrid, shipBaseData))
                {
                    state = FLEET_MOVE_STATE.MOVE_OK;
                }
                else
                {
                    state = FLEET_MOVE_STATE.TOO_FAR;
                }
            }
        }

        return state;
    }

    /// <summary>
    /// サーバから取得したフィールド上の通常拠点情報から作成する
    /// </summary>
    /// <param name="src">変換元の拠点情報から</param>
    /// <param name="unitField">本拠地フィールドの通常部分</param>
    /// <returns></returns>
    public static SSvUnit CreateSSvUnit_From_SSvFieldMapOwnUnitInfo(SSvFieldMapOwnUnitInfo src, SSvUnitField unitField)
    {
        // Copies field by field, and src.monster_list must not be null because its length sizes
        // the new list. commander_id falls back to 0 when no unit field is given.
        SSvUnit dst = new SSvUnit();

        dst.unit_fid = src.unit_field_id;
        dst.unit_idx = src.unit_idx;
        dst.commander_id = (unitField != null) ? unitField.commander_id : 0;
        dst.cost = src.cost;
        dst.cost_max = src.cost_max;
        dst.cost_max_extra = src.cost_max_extra;
        dst.view_cost_detail = src.view_cost_detail;
        dst.view_state = src.view_state;
        dst.monster_list = new SSvMobileSuitRef [src.monster_list.Length];

        for (int i = 0; i < dst.monster_list.Length; i++)
        {
            SSvMobileSuitRef info = new SSvMobileSuitRef ();
            SSvFieldMapUnitMonsterInfo mobileSuitInfo = src.monster_list [i];

            info.uid = mobileSuitInfo.monster_uid;
            info.mid = mobileSuitInfo.monster_id;
            info.posmask = mobileSuitInfo.posmask;
            dst.monster_list [i] = info;
        }

        // A supporter reference is always created, so dst.supporter is never null. Its uid and sid
        // are filled in only when src has a supporter.
        dst.supporter = new SSvSupporterRef ();
        if (src.supporter != null)
        {
            dst.supporter.uid = src.supporter.uniq_id;
            dst.supporter.sid = src.supporter.supporter_id;
        }
        dst.is_active = src.active_flg;
        dst.unit_name = src.unit_name;
        dst.unit_siege_m1000 = src.unit_siege_m1000;
        dst.unit_agility_m1000 = src.unit_agility_m1000;
        dst.supporter_cost = src.supporter_cost;

        return dst;
    }

    /// <summary>
    /// Unit構造体からサーバー転送用のSSvUnitクラスを作成する
    /// </summary>
    /// <param name="src">変換するためのUnit</param>
    /// <param name="unitField">本拠地フィールドの通常部分</param>
    /// <returns></returns>
    public static SSvUnit CreateSSvUnit_From_Unit( FieldDef.Unit src, SSvUnitField unitField )
    {
        SSvUnit dst = new SSvUnit();

        dst.unit_fid = src.unit_grid.FieldID;
        dst.unit_idx = src.index;
        dst.commander_id = ( unitField != null ) ? unitField.commander_id : 0;
        dst.cost = src.cost;
        dst.cost_max = src.costMax;
        dst.cost_max_extra = src.costMaxExtra;
        dst.view_cost_detail = src.view_cost_detail;
        dst.view_state = src.view_state;

        // 同じM.Sが複数の枠を占める場合に備え、uniqueIDごとにまとめる
        Dictionary<long, Tuple<SSvMobileSuitRef, int>> monsterListDict =
            new Dictionary<long, Tuple<SSvMobileSuitRef, int>>();
        // Each existing suit sets bit i of posmask for its slot. A suit with uniqueID 77 in slots
        // 0 and 1 ends with posmask 3, and a suit in slot 3 alone gets 8. The tuple's second item
        // keeps the first slot where the suit appeared.
        for ( int i = 0; i < src.mobilesuits.Length; i++ )
        {
            FieldDef.MobileSuit srcMobilesuit = src.mobilesuits[i];
            if ( srcMobilesuit.exists )
            {
                // 登録済みならそれを使い、なければ追加する
                Tuple<SSvMobileSuitRef, int> list = null;
                if( monsterListDict.ContainsKey( srcMobilesuit.uniqueID ) )
                {
                    list = monsterListDict[srcMobilesuit.uniqueID];
                }
                else
                {
                    list = new Tuple<SSvMobileSuitRef, int>( new SSvMobileSuitRef(), i );
                    monsterListDict[srcMobilesuit.uniqueID] = list;
                }
                list.Item1.uid = srcMobilesuit.uniqueID;
                list.Item1.mid = srcMobilesuit.mobilesuitID;
                // Item1 refers to the object already stored in the dictionary, so this OR updates
                // that entry in place.
                list.Item1.posmask |= 1 << i;
            }
        }
        // 最初に現れた枠の順に並べ直して配列にする
        Tuple<SSvMobileSuitRef, int>[] monsterListTuple = new Tuple<SSvMobileSuitRef, int>[monsterListDict.Count];
        monsterListDict.Values.CopyTo(monsterListTuple, 0);
        // Sorting is needed because Dictionary does not promise an enumeration order. In the
        // example above, 77 (first seen in slot 0) comes before the suit first seen in slot 3.
        Array.Sort<Tuple<SSvMobileSuitRef, int>>( monsterListTuple,
            ( Tuple<SSvMobileSuitRef, int> x, Tuple<SSvMobileSuitRef, int> y ) =>
            {
                return ( x.Item2.CompareTo( y.Item2 ) );
            } );

        dst.monster_list = Array.ConvertAll<Tuple<SSvMobileSuitRef, int>, SSvMobileSuitRef>( monsterListTuple,
            ( Tuple<SSvMobileSuitRef, int> t ) =>
            {
                return t.Item1;
            } );

        dst.supporter = new SSvSupporterRef();
        if ( src.supporter != null )
        {
            dst.supporter.uid = src.supporter.uniqueID;
            dst.supporter.sid = src.supporter.supporterID;
        }
        // is_active is 1 for an assigned unit and 0 otherwise.
        dst.is_active = (sbyte)( src.assigned ? 1 : 0 );
        dst.unit_name = src.name;
        dst.unit_siege_m1000 = src.siege_m1000;
        dst.unit_agility_m1000 = src.agility_m1000;
        dst.supporter_cost = src.supporter_cost;

        return ( dst );
    }

    public static float GetFleetMoveSpeedUpPercent()
    {
        float ret = 0.0f;
        if (PlayerContext.battleshipBonus != null)
        {
            // Multiplying move_speed_m1000 by 0.001 gives the percent, so 25000 becomes 25, which
            // FieldMoveSec applies as a factor of 1.25. Without a bonus the result is 0.
            ret = PlayerContext.battleshipBonus.move_speed_m1000 * 0.001f;
        }
        return ret;
    }

    /// <summary>
    /// 同じ拠点でユニットの配置スロットが被っていたら整理する
    /// </summary>
    /// <param name="unitList">Unit一覧</param>
    public static void AdjustUnitPriority( List<FieldDef.Unit> unitList )
    {
        // Only assigned units take part, grouped by the field ID of their base grid, and
        // unassigned units keep their slot.
        Dictionary<int, List<FieldDef.Unit>> unitDict = new Dictionary<int, List<FieldDef.Unit>>();
        foreach ( FieldDef.Unit unit in unitList )
        {
            if( unit.assigned )
            {
                if ( !unitDict.ContainsKey( unit.unit_grid.FieldID ) )
                {
                    unitDict[unit.unit_grid.FieldID] = new List<FieldDef.Unit>();
                }

                unitDict[unit.unit_grid.FieldID].Add( unit );
            }
        }

        // 順序が被ってるか否かは、前の順番を記憶しておき、それから順序を見て判断する
        foreach ( List<FieldDef.Unit> units in unitDict.Values )
        {
            // Sorting by slot and then index puts clashing units next to each other, so the lower
            // index keeps the contested slot.
            units.Sort( ( FieldDef.Unit x, FieldDef.Unit y ) =>
            {
                int c = x.slot.CompareTo( y.slot );
                if ( c == 0 )
                {
                    c = x.index.CompareTo( y.index );
                }
                return c;
            } );

            int prevSlot = -1;
            foreach ( FieldDef.Unit unit in units )
            {
                // prevSlot does not advance after a bump, so a third unit on the same slot is
                // compared with the original slot again. The search for a free slot scans the
                // whole group, including units already moved, so slots 1, 1, 1 become 1, 2, 3, and
                // 0, 1, 1, 2 become 0, 1, 3, 2.
                if ( unit.slot == prevSlot )
                {
                    int nextSlot = unit.slot + 1;
                    while ( null != units.Find( ( FieldDef.Unit t ) => { return t.slot == nextSlot; } ) )
                    {
                        ++nextSlot;
                    }
                    // The slot changes on the Unit objects themselves, so the caller's list sees
                    // the new values while its order stays the same.
                    unit.slot = nextSlot;
                }
                else
                {
                    prevSlot = unit.slot;
                }
            }
        }
    }

    /// <summary>
    /// 戦闘メッセージサイドIDからサイドを取得
    /// </summary>
    public static FieldDef.TEAM_SIDE CalcTeamSide( int mySide, int side )
    {
        // Sides are relative to mySide. When mySide is OWN the side passes through unchanged, and
        // when it is OPPOSITE the two are swapped, so mySide 2 with side 1 gives OPPOSITE. Any
        // value other than 1 or 2 in either argument gives NONE.
        FieldDef.TEAM_SIDE mySideEnum = FieldDef.TEAM_SIDE.NONE;
        if ( mySide == (int)FieldDef.TEAM_SIDE.OWN )
        {
            if ( side == (int)FieldDef.TEAM_SIDE.OWN )
            {
                mySideEnum = FieldDef.TEAM_SIDE.OWN;
            }
            else if ( side == (int)FieldDef.TEAM_SIDE.OPPOSITE )
            {
                mySideEnum = FieldDef.TEAM_SIDE.OPPOSITE;
            }
        }
        else if ( mySide == (int)FieldDef.TEAM_SIDE.OPPOSITE )
        {
            if ( side == (int)FieldDef.TEAM_SIDE.OWN )
            {
                mySideEnum = FieldDef.TEAM_SIDE.OPPOSITE;
            }
            else if ( side == (int)FieldDef.TEAM_SIDE.OPPOSITE )
            {
                mySideEnum = FieldDef.TEAM_SIDE.OWN;
            }
        }
        return mySideEnum;
    }
}

/*
 * Ground world map. Initialize sets up the base map at a fixed 2400 by 1280 size and then calls
 * SetAreaSiege(0). View ids 1 to 9 are resolved to WorldArea entries in the base class's
 * m_WorldArea by their name. The area button and status direction lookups both go through GetArea.
 */
using System;
using UnityEngine;

public class WarSelectionGroundMap : WarSelectionMapBase
{
    /// <summary>
    /// Each constant must equal a WorldArea name exactly, since GetArea matches with Equals;
    /// UNKNOWN is never used by GetArea.
    /// </summary>
    private const string UNKNOWN = "UNKNOWN";
    private const string NORTH_POLE = "NORTH_POLE";
    private const string NORTH_AMERICA = "NORTH_AMERICA";
    private const string SOUTH_AMERICA = "SOUTH_AMERICA";
    private const string OCEANIA = "OCEANIA";
    private const string ASIA = "ASIA";
    private const string EURASIA = "EURASIA";
    private const string MIDDLE_EAST = "MIDDLE_EAST";
    private const string EUROPE = "EUROPE";
    private const string AFRICA = "AFICA";

    /// <summary>
    /// Map size passed to InitializeCore.
    /// </summary>
    private const float GROUND_SIZE_X = 2400.0f;
    private const float GROUND_SIZE_Y = 1280.0f;

    public override void Initialize(WarAreaDataModel dataModel, Vector2 screenSize)
    {
        base.InitializeCore(dataModel, WarSelectionGroundMap.GROUND_SIZE_X, WarSelectionGroundMap.GROUND_SIZE_Y, screenSize, 0);
        this.SetAreaSiege(0);
    }

    /// <summary>
    /// Returns null when the view id has no area, so callers must handle a missing button.
    /// </summary>
    protected override GameObject GetBattleAreaButton(int viewId)
    {
        WarSelectionMapBase.WorldArea worldArea = GetArea(viewId);
        if (worldArea == null)
        {
            return null;
        }
        return worldArea.Button;
    }

    protected override WarSelectionMapBase.StatusDirection GetBattleAreaStatusDirection(int viewId)
    {
        // Expects viewId to resolve to an area, because the result is dereferenced directly.
        return GetArea(viewId).Direction;
    }

    protected override WarSelectionMapBase.WorldArea GetArea(int viewId)
    {
        WarSelectionMapBase.WorldArea worldArea = null;
        // Example: viewId 5 finds the area named by ASIA. Ids outside 1 to 9, or names with no
        // matching area, give null, because Array.Find returns the default value when nothing
        // matches.
        switch (viewId)
        {
            case 1:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(NORTH_POLE));
                break;
            case 2:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(NORTH_AMERICA));
                break;
            case 3:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(SOUTH_AMERICA));
                break;
            case 4:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(OCEANIA));
                break;
            case 5:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(ASIA));
                break;
            case 6:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(EURASIA));
                break;
            case 7:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(MIDDLE_EAST));
                break;
            case 8:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(EUROPE));
                break;
            case 9:
                worldArea = Array.Find<WarSelectionMapBase.WorldArea>(base.m_WorldArea, (WarSelectionMapBase.WorldArea t) => t.name.Equals(AFRICA));
                break;
            default:
                break;
        }
        return worldArea;
    }
}

/*
 * Resolves the prefabs, atlases, sprite names, texture paths, colours and status text that the
 * field map draws, mostly from the current war info. SetSceneArgs may store a war info and a
 * tutorial type; otherwise the WarInfo property falls back to PlayerContext.warInfo, and every
 * instance method that reads map_type, view_id, is_sea, is_space or battle_type goes through that
 * property on each call. The atlas getters create one object per ATLAS_TYPE on first request and
 * keep it in the array that Awake allocates. The mesh getters return a new instance on every call.
 * SpriteName_Mapchip dispatches on map_type to one terrain helper per map, and those helpers share
 * the start-point, river and tower sub-helpers at the end.
 */
using System.Collections.Generic;

/// <summary>
/// Static members read only their arguments, global contexts or constant tables, so callers can use
/// them without an instance; instance members depend on WarInfo or on the atlas cache.
/// </summary>
public class FieldmapResources : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Each value indexes a slot of m_AtlasObj, and MAX is the slot count used to size that array.
    /// A new atlas kind must be declared before MAX and given a case in both atlas getters;
    /// otherwise its slot stays null and the next dereference of the slot throws.
    /// </summary>
    public enum ATLAS_TYPE
    {
        MAPCHIP = 0,
        FLEETS,
        BOUNDARY,
        MOVE_RANGE,
        BG,
        MID_BG,
        ARROWS,

        MAX,
    };

    /// <summary>
    /// GetDestroyEffectType returns only GROUND or SPACE; MAX serves as a count and is not
    /// returned.
    /// </summary>
    public enum DESTROY_EFFECT_TYPE
    {
        GROUND = 0,
        SPACE,

        MAX,
    };

    /// <summary>
    /// Color32 converts implicitly to Color by dividing each channel by 255, so 219 becomes about
    /// 0.859 and 255 becomes 1.0. These private fields are read only by Color_TerritoryMesh.
    /// </summary>
    private static UnityEngine.Color ColorMesh_MINE           = new UnityEngine.Color32( 219, 255, 252, 255 );
    private static UnityEngine.Color ColorMesh_MY_ALLIANCE    = new UnityEngine.Color32( 253, 168,   3, 255 );
    private static UnityEngine.Color ColorMesh_OTHER_UNT      = new UnityEngine.Color32(  84, 148, 255, 255 );
    private static UnityEngine.Color ColorMesh_OTHER_ZEON     = new UnityEngine.Color32(  85, 230,  73, 255 );
    private static UnityEngine.Color ColorMesh_OTHER_OMNI     = new UnityEngine.Color32(  10, 195, 217, 255 );
    private static UnityEngine.Color ColorMesh_OTHER_ZAFT     = new UnityEngine.Color32( 141,  78, 246, 255 );

    /// <summary>
    /// Stays null unless SetSceneArgs finds a war info in its arguments; while null, WarInfo reads
    /// the global player context instead.
    /// </summary>
    private SSvWarInfo                 m_WarInfo  = null;
    /// <summary>
    /// Shared by both GetGameObject_Atlas and GetGameObject_LoadAtlas, so a slot holds whatever the
    /// first of them stored for that type: an instantiated copy or the loaded asset itself.
    /// </summary>
    private UnityEngine.GameObject[]   m_AtlasObj = null;
    /// <summary>
    /// Minus one marks that no tutorial type was passed in the scene arguments.
    /// </summary>
    private int                        m_TutorialType = -1;

    public SSvWarInfo WarInfo
    {
        // Evaluated on every access, so when no scene war info was given, a later change of
        // PlayerContext.warInfo changes the results of later calls without further notice to this
        // component.
        get { return m_WarInfo != null ? m_WarInfo : PlayerContext.warInfo; }
    }

    public int TutorialType
    {
        // Returns -1 until SetSceneArgs supplies a tutorial type.
        get { return m_TutorialType; }
    }

    public bool IsReportDisp
    {
        // Reads the option at each access rather than caching it, so a change in the option takes
        // effect on the next read.
        get { return OptionContext.reportOnBattlefieldEnabled; }
    }

    void Awake()
    {
        // All slots start null, which is what tells both atlas getters to load on first use. The
        // getters index this array, so calling them before Awake has run would dereference a null
        // array.
        m_AtlasObj = new UnityEngine.GameObject[(int)ATLAS_TYPE.MAX];
    }

    /// <summary>
    /// Scene arguments are merged in: a key that is absent leaves the earlier value in place, so
    /// calling twice with different keys keeps both. Call this before the first atlas request,
    /// because the mapchip, background and mid-background atlases bake WarInfo into their paths
    /// when they are first created.
    /// </summary>
    public void SetSceneArgs( Dictionary<string, object> args )
    {
        if ( args.ContainsKey( FieldUtil.keyArgWarInfo ) )
        {
            // The explicit cast throws InvalidCastException when the stored object is not an
            // SSvWarInfo. A stored null passes the cast and leaves m_WarInfo null, which makes
            // WarInfo fall back to the player context.
            m_WarInfo = (SSvWarInfo)args[FieldUtil.keyArgWarInfo];
        }

        if( args.ContainsKey( FieldUtil.keyArgTutorialType ) )
        {
            // Unboxing requires a boxed int exactly; a boxed long or short under this key throws
            // InvalidCastException rather than converting.
            m_TutorialType = (int)args[FieldUtil.keyArgTutorialType];
        }
    }

    /// <summary>
    /// Returns a lazily instantiated atlas copy per type, parented under this component.
    /// </summary>
    public UnityEngine.GameObject GetGameObject_Atlas( ATLAS_TYPE type )
    {
        // Only the first request per type creates the object; later calls return the cached one
        // even if WarInfo has changed since. Passing MAX or any value outside the enum throws
        // IndexOutOfRangeException at this index.
        if ( m_AtlasObj[(int)type] == null )
        {
            switch ( type )
            {
            // The folder and prefab name come from ResourceName_FieldMapType, so map_type 2
            // resolves to fieldmap_mapchip_forest/Source/fieldmap_mapchip_forest.prefab, and an
            // unknown map type resolves to the space assets.
            case ATLAS_TYPE.MAPCHIP:  m_AtlasObj[(int)type] = ResourceLoader.Instantiate( string.Format( "Assets/Application/Atlases/fieldmap_mapchip_{0}/Source/fieldmap_mapchip_{0}.prefab", ResourceName_FieldMapType( WarInfo.map_type ) ) ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.FLEETS:   m_AtlasObj[(int)type] = ResourceLoader.Instantiate( "Assets/Application/Atlases/fieldmap_fleet/Source/fieldmap_fleet_outline.prefab" ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.BOUNDARY: m_AtlasObj[(int)type] = ResourceLoader.Instantiate( "Assets/Application/Atlases/fieldmap_boundary/Source/fieldmap_boundary.prefab" ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.MOVE_RANGE: m_AtlasObj[(int)type] = ResourceLoader.Instantiate( "Assets/Application/Atlases/fieldmap_ship_range/Source/fieldmap_ship_range.prefab" ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.BG:       m_AtlasObj[(int)type] = ResourceLoader.Instantiate( string.Format( "Assets/Application/Atlases/fieldmap_bg_{0}/Source/fieldmap_bg_{0}.prefab", ResourceName_FieldMapType( WarInfo.map_type ) ) ) as UnityEngine.GameObject; break;
            // D2 pads view_id to at least two digits: 3 gives fieldmap_midbg_03 and 12 gives
            // fieldmap_midbg_12, while 123 keeps all three digits.
            case ATLAS_TYPE.MID_BG:   m_AtlasObj[(int)type] = ResourceLoader.Instantiate( string.Format( "Assets/Application/Atlases/fieldmap_midbg_{0:D2}/Source/fieldmap_midbg_{0:D2}.prefab", WarInfo.view_id ) ) as UnityEngine.GameObject; break;
			case ATLAS_TYPE.ARROWS:   m_AtlasObj[(int)type] = ResourceLoader.Instantiate( "Assets/Application/Atlases/fieldmap_obj/Source/fieldmap_obj.prefab" ) as UnityEngine.GameObject; break;
            }

            // Parenting the copy under this component's transform keeps it in this object's
            // hierarchy so it is destroyed along with it. If the loader result is not a
            // GameObject, the as-cast yields null and this line throws NullReferenceException.
            m_AtlasObj[(int)type].transform.parent = transform;
        }
        
		// The cached object is returned as is; callers share it and must not destroy it if later
		// requests are expected to succeed.
		return m_AtlasObj[(int)type];
    }

    /// <summary>
    /// Same paths as GetGameObject_Atlas, but stores the loaded asset without instantiating or
    /// reparenting it.
    /// </summary>
    public UnityEngine.GameObject GetGameObject_LoadAtlas( ATLAS_TYPE type )
    {
        // Because the cache is shared, calling this first for a type makes a later
        // GetGameObject_Atlas return the uninstantiated asset for that type, and calling
        // GetGameObject_Atlas first makes this method return that parented copy.
        if ( m_AtlasObj[(int)type] == null )
        {
            switch ( type )
            {
            case ATLAS_TYPE.MAPCHIP:  m_AtlasObj[(int)type] = ResourceLoader.Load( string.Format( "Assets/Application/Atlases/fieldmap_mapchip_{0}/Source/fieldmap_mapchip_{0}.prefab", ResourceName_FieldMapType( WarInfo.map_type ) ) ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.FLEETS:   m_AtlasObj[(int)type] = ResourceLoader.Load( "Assets/Application/Atlases/fieldmap_fleet/Source/fieldmap_fleet_outline.prefab" ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.BOUNDARY: m_AtlasObj[(int)type] = ResourceLoader.Load( "Assets/Application/Atlases/fieldmap_boundary/Source/fieldmap_boundary.prefab" ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.MOVE_RANGE: m_AtlasObj[(int)type] = ResourceLoader.Load( "Assets/Application/Atlases/fieldmap_ship_range/Source/fieldmap_ship_range.prefab" ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.BG:       m_AtlasObj[(int)type] = ResourceLoader.Load( string.Format( "Assets/Application/Atlases/fieldmap_bg_{0}/Source/fieldmap_bg_{0}.prefab", ResourceName_FieldMapType( WarInfo.map_type ) ) ) as UnityEngine.GameObject; break;
            case ATLAS_TYPE.MID_BG:   m_AtlasObj[(int)type] = ResourceLoader.Load( string.Format( "Assets/Application/Atlases/fieldmap_midbg_{0:D2}/Source/fieldmap_midbg_{0:D2}.prefab", WarInfo.view_id ) ) as UnityEngine.GameObject; break;
			case ATLAS_TYPE.ARROWS:   m_AtlasObj[(int)type] = ResourceLoader.Load( "Assets/Application/Atlases/fieldmap_obj/Source/fieldmap_obj.prefab" ) as UnityEngine.GameObject; break;
            }
        }
        
        // Runs on every call, including cache hits, and assigns the name property of the shader
        // already on the atlas sprite material. It needs a UIAtlas component with a non-null
        // spriteMaterial and shader; otherwise it throws NullReferenceException.
        m_AtlasObj[(int)type].GetComponent< UIAtlas >().spriteMaterial.shader.name = "Unlit/Transparent Colored";

        return m_AtlasObj[(int)type];
    }

    /// <summary>
    /// メッシュタイプのマップチップのインスタンスを取得
    /// </summary>
    /// <returns>The game object mesh mapchip.</returns>
    public UnityEngine.GameObject GetGameObject_MeshMapchip()
    {
        // Every call creates a separate, unparented, uncached instance that the caller owns and
        // must destroy. string.Format without placeholders returns the literal path unchanged.
        return ResourceLoader.Instantiate( string.Format( "Assets/Application/Prefabs/Fieldmap/Objects/fieldobj_mesh_mapchip.prefab" ) ) as UnityEngine.GameObject;
    }

    /// <summary>
    /// メッシュタイプの艦船表示のインスタンスを取得
    /// </summary>
    /// <returns>The game object mesh fleets.</returns>
    public UnityEngine.GameObject GetGameObject_MeshFleets()
    {
        // Like the other mesh getters, this creates a fresh unparented copy on each call.
        return ResourceLoader.Instantiate( string.Format( "Assets/Application/Prefabs/Fieldmap/Objects/fieldobj_mesh_fleets.prefab" ) ) as UnityEngine.GameObject;
    }

    /// <summary>
    /// メッシュタイプの領土表示のインスタンスを取得
    /// </summary>
    /// <returns>The game object mesh territory.</returns>
    public UnityEngine.GameObject GetGameObject_MeshTerritory()
    {
        // The territory mesh is built from the boundary mesh prefab.
        return ResourceLoader.Instantiate( string.Format( "Assets/Application/Prefabs/Fieldmap/Objects/fieldobj_mesh_boundary.prefab" ) ) as UnityEngine.GameObject;
    }

    /// <summary>
    /// メッシュタイプの移動範囲表示のインスタンスを取得
    /// </summary>
    /// <returns>The game object mesh movable range.</returns>
    public UnityEngine.GameObject GetGameObject_MeshMovableRange()
    {
        // A new unparented copy per call; the caller owns its lifetime.
        return ResourceLoader.Instantiate( string.Format( "Assets/Application/Prefabs/Fieldmap/Objects/fieldobj_mesh_movable_range.prefab" ) ) as UnityEngine.GameObject;
    }

    public UnityEngine.GameObject GetGameObject_MeshBG()
    {
        // Uses the same map-type resource name as the BG atlas but from the Prefabs folder, and
        // unlike the atlas it is neither cached nor parented; unknown map types resolve to the
        // space prefab.
        return ResourceLoader.Instantiate( string.Format( "Assets/Application/Prefabs/Fieldmap/Objects/fieldobj_mesh_bg_{0}.prefab", ResourceName_FieldMapType( WarInfo.map_type ) ) ) as UnityEngine.GameObject;
    }
    
    public UnityEngine.GameObject GetGameObject_MeshMidBG()
    {
        // Zero-pads view_id to two digits as the MID_BG atlas does, so view_id 5 loads
        // fieldobj_mesh_midbg_05.prefab.
        return ResourceLoader.Instantiate( string.Format( "Assets/Application/Prefabs/Fieldmap/Objects/fieldobj_mesh_midbg_{0:D2}.prefab", WarInfo.view_id ) ) as UnityEngine.GameObject;
    }
    
    public bool IsBGExist()
    {
        // True only for map types 1 and 3, the same two types for which SpriteName_BG returns a
        // name; every other type gets false here and an empty name there.
        switch( WarInfo.map_type )
        {
            case 1:
            case 3:
                return true;

            default:
                return false;
        }
    }
    
    public bool IsMidBGExist()
    {
        // Both fields must be nonzero: is_space 1 with view_id 0 gives false. This check does not
        // look at map_type, while SpriteName_MidBG returns a name only for map_type 1, so a true
        // result with another map type still yields an empty mid-background sprite name.
        return ( WarInfo.is_space != 0 && WarInfo.view_id != 0 );
    }
    
    public DESTROY_EFFECT_TYPE GetDestroyEffectType()
    {
        // Map type 1 gives SPACE; every other value, unknown ones included, gives GROUND.
        switch( WarInfo.map_type )
        {
            case 1:  return DESTROY_EFFECT_TYPE.SPACE;
            default: return DESTROY_EFFECT_TYPE.GROUND;
        }
    }

    public UnityEngine.GameObject GetGameObject_UnitMovement()
    {
        // Loads from the Resources folder path and returns a new copy per call.
        return ResourceLoader.Instantiate( string.Format( "Assets/Resources/Prefabs/Fieldmap/Objects/fieldmapeffect_unit_movement.prefab" ) ) as UnityEngine.GameObject;
    }

    public UnityEngine.GameObject GetGameObject_UnitTarget( FieldDef.TERRITORY_KIND kind )
    {
        // Returns a new copy of the same neutral target prefab for every kind value.
        return ResourceLoader.Instantiate( string.Format( "Assets/Resources/Prefabs/Fieldmap/Objects/fieldobj_target_neutral.prefab" ) ) as UnityEngine.GameObject;
    }

    public static string ResourceName_FieldMapType( int fieldMapType )
    {
        // Every branch below assigns a name, including default, so the empty initial value is
        // never returned.
        string resourceName = string.Empty;

        switch( fieldMapType )
        {
            // Map type 1 and the default branch both give "space", so the atlas and mesh paths
            // built from this name resolve to space assets for any unlisted type such as 0 or 6.
            case 1:
                resourceName = "space";
                break;

            case 2:
                resourceName = "forest";
                break;

            case 3:
                resourceName = "desert";
                break;

            case 5:
                resourceName = "wild";
                break;

            case 4:
                resourceName = "snow";
                break;

            default:
                resourceName = "space";
                break;
        }

        return resourceName;
    }

    public string SpriteName_Mapchip( FieldDef.Mapchip[,] mapchipGrid3x3 )
    {
        // Any nonzero is_sea selects the sea sprite variants; the value is passed to whichever
        // terrain helper is chosen.
        bool isSea = ( WarInfo.is_sea != 0 );

        // Each map type has its own helper because the groundviewType ranges and sprite numbering
        // differ per terrain.
        switch( WarInfo.map_type )
        {
            case 1: return SpriteName_MapchipSpace( mapchipGrid3x3, isSea );
            case 3: return SpriteName_MapchipDesert( mapchipGrid3x3, isSea );
            case 2: return SpriteName_MapchipForest( mapchipGrid3x3, isSea );
            case 5: return SpriteName_MapchipWilderness( mapchipGrid3x3, isSea );
            case 4: return SpriteName_MapchipSnow( mapchipGrid3x3, isSea );
        }

        // An unknown map type yields an empty sprite name here, although ResourceName_FieldMapType
        // maps the same value to "space".
        return string.Empty;
    }

    public string SpriteName_BG()
    {
        // Only map types 1 and 3 have a background sprite; the rest return empty, matching
        // IsBGExist.
        switch( WarInfo.map_type )
        {
            case 1: return "space_bg";
            case 3: return "desert_bg";
        }

        return string.Empty;
    }
    
    public string SpriteName_MidBG()
    {
        switch( WarInfo.map_type )
        {
            // view_id is zero-padded to two digits, so view_id 7 gives "space_bg_obj_07".
            case 1: return string.Format( "space_bg_obj_{0:D2}", WarInfo.view_id );
        }
        
        return string.Empty;
    }

    public static string SpriteName_Fleet( int type )
    {
        // D9 pads to at least nine digits: 12345 gives "000012345", and a ten-digit type keeps all
        // ten digits.
        return string.Format( "{0:D9}" , type );
    }

    /// <summary>
    /// Ten entries that count down from 5 to 0 and back up to 4, so stepping an index from 0 to 9
    /// and wrapping to 0 plays 5..0..4 and then returns to 5 without a jump.
    /// </summary>
    private static int[] smPtnIndex_FleetMoveRange = new int[]{ 5, 4, 3, 2, 1, 0, 1, 2, 3, 4 };
    public static string SpriteName_FleetMoveRange( int index )
    {
        // D1 yields a single digit for these values 0 to 5; index 6 reads 1 and gives
        // "ship_range_1". An index outside 0 to 9 throws IndexOutOfRangeException.
        string patternIndex = string.Format( "{0:D1}" , smPtnIndex_FleetMoveRange[ index ] );
        return "ship_range_" + patternIndex;
    }

    public static int SpritePatternMax_FleetMoveRange()
    {
        // Returns 10, the table length, which is the exclusive upper bound for the index passed to
        // SpriteName_FleetMoveRange.
        return smPtnIndex_FleetMoveRange.Length;
    }

    public static string SpriteName_Material( int type )
    {
        // Types 0, 1 and 2 have icons; any other type, negative ones included, gets "dummy".
        switch( type )
        {
            case 0:  return "spr_icon_capital";
            case 1:  return "spr_icon_oil";
            case 2:  return "spr_icon_metal";
            default: return "dummy";
        }
    }

    public static string SpriteName_ContainerPrize( FieldDef.ContainerPrize prize )
    {
        // These constants are compared with prize.id, and only inside the ITEM_CATEGORY_SP branch.
        const int PRIZE_TYPE_COIN       = 0;
        const int PRIZE_TYPE_OIL        = 1;
        const int PRIZE_TYPE_IRON       = 2;

        // The category constants are compared with prize.type.
        const int ITEM_CATEGORY_GASHA   = 300;
        const int ITEM_CATEGORY_SP      = 400;
        const int ITEM_CATEGORY_DP      = 600;
        const int ITEM_CATEGORY_DP_GIFT = 700;
        const int ITEM_CATEGORY_CP      = 1100;
        const int ITEM_CATEGORY_CP_GIFT = 1200;
        const int ITEM_CATEGORY_AP      = 800;
        const int ITEM_CATEGORY_VS      = 3100;
        const int ITEM_CATEGORY_HARO    = 100;
        const int ITEM_CATEGORY_DRINK   = 1900;

        switch( prize.type )
        {
            case ITEM_CATEGORY_GASHA:
                return "spr_icon_gasha";

            case ITEM_CATEGORY_SP:
                // Within the SP category the icon depends on prize.id; an id other than 0, 1 or 2
                // falls out of the switch to the attache-case fallback.
                switch( prize.id )
                {
                    case PRIZE_TYPE_COIN: return "spr_icon_coin";
                    case PRIZE_TYPE_OIL:  return "spr_icon_oil";
                    case PRIZE_TYPE_IRON: return "spr_icon_iron";
                }
                break;

            // ITEM_CATEGORY_DP and ITEM_CATEGORY_CP_GIFT share "spr_icon_dp", while the next group
            // maps ITEM_CATEGORY_CP and ITEM_CATEGORY_DP_GIFT to "spr_icon_cp".
            case ITEM_CATEGORY_DP:
            case ITEM_CATEGORY_CP_GIFT:
                return "spr_icon_dp";

            case ITEM_CATEGORY_CP:
            case ITEM_CATEGORY_DP_GIFT:
                return "spr_icon_cp";

            case ITEM_CATEGORY_AP:
                return "spr_icon_action";

            case ITEM_CATEGORY_VS:
                return "spr_icon_colosseum";

            case ITEM_CATEGORY_HARO:
                return "spr_icon_haro";

            case ITEM_CATEGORY_DRINK:
                return "spr_icon_drink";
        }

        // Reached for any category not listed and for SP prizes with an unmatched id.
        return "atush_attache_case";
    }

    public string SpriteName_UnitArrow( int nationID, FieldDef.TERRITORY_KIND kind, int index )
    {
        // The frame index is shifted to one-based and padded to two digits, so index 0 gives "01"
        // and index 2 gives "03"; SpritePatternMax_UnitArrow returns 3, so indices 0 to 2 name the
        // frames.
        string indexName = string.Format( "{0:D2}", index + 1 );

        switch( kind )
        {
            // Own and alliance arrows ignore nationID and use fixed gray and orange names.
            case FieldDef.TERRITORY_KIND.MINE:         return "arrow_a_gray_"   + indexName;
            case FieldDef.TERRITORY_KIND.MY_ALLIANCE:  return "arrow_a_orange_" + indexName;
            case FieldDef.TERRITORY_KIND.MY_NATION:
            case FieldDef.TERRITORY_KIND.ENEMY:

                // With battle_type 5, enemy arrows turn red before the nation is looked at;
                // MY_NATION never takes this branch's red name and always goes on to the nation
                // colours.
                if ( WarInfo.battle_type == 5 &&
                     kind == FieldDef.TERRITORY_KIND.ENEMY )
                {
                    return "arrow_a_red_" + indexName;
                }

                // Nation ids 1010, 1020, 1030 and 1040 pick blue, green, aqua and purple; any
                // other id breaks out and the method returns an empty string.
                switch( nationID )
                {
                    case 1010: return "arrow_a_blue_"   + indexName;
                    case 1020: return "arrow_a_green_"  + indexName;
                    case 1030: return "arrow_a_aqua_"   + indexName;
                    case 1040: return "arrow_a_purple_" + indexName;
                }
                break;
        }

        // Empty for an unlisted kind or for a MY_NATION or ENEMY arrow whose nation id has no
        // colour.
        return string.Empty;
    }

    public int SpritePatternMax_UnitArrow()
    {
        // Number of arrow animation frames; SpriteName_UnitArrow turns indices 0 to 2 into frame
        // suffixes "01" to "03".
        return 3;
    }

    public string SpriteName_FleetArrow( int nationID, FieldDef.TERRITORY_KIND kind, int index )
    {
        // Follows the same rules as SpriteName_UnitArrow, with the "arrow_ship01_" prefix in place
        // of "arrow_a_".
        string indexName = string.Format( "{0:D2}", index + 1 );

        switch ( kind )
        {
            case FieldDef.TERRITORY_KIND.MINE:         return "arrow_ship01_gray_"   + indexName;
            case FieldDef.TERRITORY_KIND.MY_ALLIANCE:  return "arrow_ship01_orange_" + indexName;
            case FieldDef.TERRITORY_KIND.MY_NATION:
            case FieldDef.TERRITORY_KIND.ENEMY:

                // Same battle_type 5 rule as the unit arrows: only ENEMY turns red, before any
                // nation lookup.
                if ( WarInfo.battle_type == 5 &&
                     kind == FieldDef.TERRITORY_KIND.ENEMY )
                {
                    return "arrow_ship01_red_" + indexName;
                }

                switch( nationID )
                {
                    case 1010: return "arrow_ship01_blue_"   + indexName;
                    case 1020: return "arrow_ship01_green_"  + indexName;
                    case 1030: return "arrow_ship01_aqua_"   + indexName;
                    case 1040: return "arrow_ship01_purple_" + indexName;
                }
                break;
        }

        return string.Empty;
    }

    public int SpritePatternMax_FleetArrow()
    {
        // Three frames, matching the suffixes "01" to "03" built from indices 0 to 2.
        return 3;
    }

    public static string SpriteName_Territory( int nationID, FieldDef.TERRITORY_KIND occupyState )
    {
        // An unlisted nation id leaves this empty, which gives a doubled underscore such as
        // "fieldobj_territory__own".
        string nationName = string.Empty;

        switch( nationID )
        {
            case 1010: nationName = "blue";   break;
            case 1020: nationName = "green";  break;
            case 1030: nationName = "aqua";   break;
            case 1040: nationName = "purple"; break;
        }

        string stateName = string.Empty;

        // MY_NATION and ENEMY share "default"; for example nation 1030 with MY_NATION gives
        // "fieldobj_territory_aqua_default". An unlisted kind leaves the suffix empty and the name
        // ends in an underscore.
        switch ( occupyState )
        {
            case FieldDef.TERRITORY_KIND.MINE:        stateName = "own";      break;
            case FieldDef.TERRITORY_KIND.MY_ALLIANCE: stateName = "alliance"; break;
            case FieldDef.TERRITORY_KIND.MY_NATION:
            case FieldDef.TERRITORY_KIND.ENEMY:       stateName = "default";  break;
        }

        return string.Format( "fieldobj_territory_{0}_{1}", nationName, stateName );
    }

    public static string SpriteName_TerritoryBattleQuick( bool mine, FieldDef.TEAM_SIDE teamSide )
    {
        string kindName = string.Empty;

        // mine takes priority over teamSide, so an own territory is "fieldobj_territory_own"
        // whatever side is passed.
        if ( mine )
        {
            kindName = "own";
        }
        else
        {
            // A team side other than OWN or OPPOSITE leaves the kind empty and yields
            // "fieldobj_territory_".
            switch ( teamSide )
            {
            case FieldDef.TEAM_SIDE.OWN:      kindName = "partner"; break;
            case FieldDef.TEAM_SIDE.OPPOSITE: kindName = "enemy";   break;
            }
        }

        return string.Format( "fieldobj_territory_{0}", kindName );
    }
    
    public static string SpriteName_Boundary( FieldDef.BoundaryPartsType partsType )
    {
        // Out-of-bounds and occupied parts have fixed sprites; every other part type is named from
        // its enum value.
        if ( partsType == FieldDef.BoundaryPartsType.OUTOFBOUNDS )
        {
            return "map_dmv_01";
        }
        else if ( partsType == FieldDef.BoundaryPartsType.OCCUPIED )
        {
            return string.Format( "map_o00_01" );
        }
        
        // The enum's integer value is padded to two digits, so a part whose value is 7 gives
        // "map_t00_07".
        return string.Format( "map_t00_{0:D2}", (int)partsType );
    }

    public static string SpriteName_Report( FieldDef.TERRITORY_KIND kind )
    {
        switch( kind )
        {
            case FieldDef.TERRITORY_KIND.MINE:        return "spr_icon_report_player";
            case FieldDef.TERRITORY_KIND.MY_ALLIANCE: return "spr_icon_report_alliance";
            // Every kind other than MINE and MY_ALLIANCE, MY_NATION and ENEMY included, uses the
            // shared "other" icon.
            default : return "spr_icon_report_other";
        }
    }

    public static string TexturePath_Fleet( int type )
    {
        // The folder prefix comes from TextureUtil and the type is not padded, so type 42 gives
        // the prefix followed by "bs_42.png".
        return string.Format( "{0}bs_{1}.png", TextureUtil.GetPath( TextureUtil.Path.BATTLESHIP ), type );
    }
    
    public static string TexturePath_NPCPilot( int type )
    {
        // Same pattern as TexturePath_Fleet with the field NPC folder and the "fm_pl_" prefix.
        return string.Format( "{0}fm_pl_{1}.png", TextureUtil.GetPath( TextureUtil.Path.FIELD_NPC ), type );
    }

    public static string TexturePath_PlayerIcon( int id )
    {
        // An id without a master entry falls through to the nation default icon.
        SSvPlayerIconItem master = DataContext.GetPlayerIcon( id );

        if ( master != null )
        {
            // The file name is the master's pic_id, not the id argument.
            return TextureUtil.GetPath( TextureUtil.Path.PLAYER_ICON ) + master.pic_id + ".png";
        }

        return TexturePath_PlayerIconDefault();
    }

    public static string TexturePath_PlayerIconDefault()
    {
        // The default is picked by the local player's nation from PlayerContext, not by anything
        // about the requested icon.
        switch( PlayerContext.nationID )
        {
            case 1010: return TextureUtil.GetPath( TextureUtil.Path.PLAYER_ICON ) + "ic200000000.png";
            case 1020: return TextureUtil.GetPath( TextureUtil.Path.PLAYER_ICON ) + "ic201000000.png";
            case 1030: return TextureUtil.GetPath( TextureUtil.Path.PLAYER_ICON ) + "ic202000000.png";
            case 1040: return TextureUtil.GetPath( TextureUtil.Path.PLAYER_ICON ) + "ic203000000.png";
            // An unlisted nation gets a fixed dummy texture path that does not use the TextureUtil
            // folder prefix.
            default:   return "Assets/Resources/Textures/dummy.png";
        }
    }

    public static string TexturePath_NationIcon( int nation_id )
    {
        // Adds 900000000 to the nation id and pads to nine digits, so nation 1010 gives
        // "map_900001010.png" in the field nation folder.
        return string.Format( "{0}map_{1:D9}.png", TextureUtil.GetPath( TextureUtil.Path.FIELD_NATION ), ( 900000000 + nation_id ) );
    }

    public static string TexturePath_PilotBustup( int id )
    {
        SSvPilotBaseData master = DataContext.GetPilotBaseData( id );

        if ( master != null )
        {
            // The file name uses the id stored in the looked-up master record.
            return string.Format( "{0}bs_pl_{1}.png", TextureUtil.GetPath( TextureUtil.Path.BATTLE_PL ), master.id );
        }

        // Without a pilot master entry this returns the player's nation default icon, a path from
        // the player icon folder rather than the battle pilot folder.
        return TexturePath_PlayerIconDefault();
    }

    public static UnityEngine.Color Color_TerritoryMesh( int nationID, FieldDef.TERRITORY_KIND kind )
    {
        // Own and alliance territory use fixed colours; MY_NATION and ENEMY are coloured by nation
        // id.
        switch ( kind )
        {
            case FieldDef.TERRITORY_KIND.MINE:          return ColorMesh_MINE;
            case FieldDef.TERRITORY_KIND.MY_ALLIANCE:   return ColorMesh_MY_ALLIANCE;
            case FieldDef.TERRITORY_KIND.MY_NATION:
            case FieldDef.TERRITORY_KIND.ENEMY:

                switch( nationID )
                {
                    case 1010: return ColorMesh_OTHER_UNT;
                    case 1020: return ColorMesh_OTHER_ZEON;
                    case 1030: return ColorMesh_OTHER_OMNI;
                    case 1040: return ColorMesh_OTHER_ZAFT;
                }
                break;
        }

        // White is returned for an unlisted kind or for a nation id with no colour.
        return UnityEngine.Color.white;
    }

    public static string String_UnitState( FieldDef.UNIT_AVAILABLE_STATE_MASK state )
    {
        // The flags are tested in a fixed priority order and only the first one set produces text,
        // so a state with both RETURNING and NO_HP shows only the returning text.
        string ret = string.Empty;

        if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.SORTIEING ) != 0 )
        {
            ret = Localization.instance.Get( "BATTLEFIELD_UNIT_STATE_SORTIE" );
        }
        else if( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.RETURNING ) != 0 )
        {
            ret = Localization.instance.Get( "BATTLEFIELD_UNIT_STATE_RETURN" );
        }
        else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.REINFORCING ) != 0 )
        {
            ret = Localization.instance.Get( "BATTLEFIELD_UNIT_STATE_REINFORCE" );
        }
        else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.RECOVERING ) != 0 )
        {
            ret = Localization.instance.Get( "BATTLEFIELD_UNIT_STATE_RECOVERY" );
        }
        else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_HP ) != 0 )
        {
            ret = Localization.instance.Get( "BATTLEFIELD_UNIT_STATE_NO_HP" );
        }
        else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_EN_MS ) != 0 )
        {
            // The "[VALUE_01]" placeholder in the localized text is replaced with the fixed value
            // 100.
            ret = Localization.instance.Get( "BATTLEFIELD_UNIT_STATE_NO_EN_MS" ).Replace( "[VALUE_01]", 100.ToString() );
        }
        else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.LAND_NG_ALL ) != 0 )
        {
            ret = Localization.instance.Get( "BATTLEFIELD_UNIT_STATE_LAND_NG_ALL" );
        }

        // Empty when none of the tested flags is set, including a zero state.
        return ret;
    }

    /// <summary>
    /// Space chip names depend only on the centre cell; unlike the other terrains this helper never
    /// reads isSea or any neighbour.
    /// </summary>
    private static string SpriteName_MapchipSpace( FieldDef.Mapchip[,] mapchipGrid3x3, bool isSea )
    {
        // Returned when the centre cell is null.
        string spriteName = "map_00";

        // Index [1, 1] is the centre of the 3x3 neighbourhood being drawn; rows run north to south
        // and columns west to east, as the neighbour comments in the other helpers show.
        FieldDef.Mapchip info_C1 = mapchipGrid3x3[1, 1];
        if ( info_C1 != null )
        {
            // The base name separates in-field from out-of-field chips, and stays in place for any
            // type, groundviewType or level the switches below do not match.
            spriteName = info_C1.infield ? "map_00" : "map_out";
            switch ( info_C1.type )
            {
                case 5:
                    // A type 5 chip with state 3 is drawn as a start point, choosing between the
                    // normal and destroyed sprites by destroyState.
                    if ( info_C1.state == 3 ) // 攻略終了
                    {
                        spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_19", "map_21" );
                    }
                    else
                    {
                        // groundviewType 62 to 70 map in order to map_01 to map_09, and 71 to 79
                        // to tower sprites chosen by level; other values keep the base name.
                        switch( info_C1.groundviewType )
                        {
                            // 平地:9pieces
                            case 62: spriteName = "map_01"; break;
                            case 63: spriteName = "map_02"; break;
                            case 64: spriteName = "map_03"; break;
                            case 65: spriteName = "map_04"; break;
                            case 66: spriteName = "map_05"; break;
                            case 67: spriteName = "map_06"; break;
                            case 68: spriteName = "map_07"; break;
                            case 69: spriteName = "map_08"; break;
                            case 70: spriteName = "map_09"; break;

                            // 塔 ( LOW, MEDIUM, HIGH )
                            case 71: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_49", "map_58", "map_67" ); break;
                            // Each tower row passes its low, mid and high sprites; the level
                            // thresholds are in SpriteName_MapchipLocalSub_TowerImp.
                            case 72: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_50", "map_59", "map_68" ); break;
                            case 73: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_51", "map_60", "map_69" ); break;
                            case 74: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_52", "map_61", "map_70" ); break;
                            case 75: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_53", "map_62", "map_71" ); break;
                            case 76: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_54", "map_63", "map_72" ); break;
                            case 77: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_55", "map_64", "map_73" ); break;
                            case 78: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_56", "map_65", "map_74" ); break;
                            case 79: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_57", "map_66", "map_75" ); break;
                        }
                    }
                    break;

                case 4:
                    // Type 4 uses the same start-point pair as a finished type 5 chip, without
                    // checking state.
                    spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_19", "map_21" );
                    break;

                case 6:
                    // Types 6, 7 and 8 all use map_20 when destroyed.
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_20";
                    }
                    else
                    {
                        // Level n gives map_(21+n): level 1 is map_22 and level 9 is map_30.
                        // Levels outside 1 to 9 keep the base name.
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_22"; break;
                            case 2: spriteName = "map_23"; break;
                            case 3: spriteName = "map_24"; break;
                            case 4: spriteName = "map_25"; break;
                            case 5: spriteName = "map_26"; break;
                            case 6: spriteName = "map_27"; break;
                            case 7: spriteName = "map_28"; break;
                            case 8: spriteName = "map_29"; break;
                            case 9: spriteName = "map_30"; break;
                        }
                    }
                    break;

                case 7:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_20";
                    }
                    else
                    {
                        // Level n gives map_(30+n), from map_31 at level 1 to map_39 at level 9.
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_31"; break;
                            case 2: spriteName = "map_32"; break;
                            case 3: spriteName = "map_33"; break;
                            case 4: spriteName = "map_34"; break;
                            case 5: spriteName = "map_35"; break;
                            case 6: spriteName = "map_36"; break;
                            case 7: spriteName = "map_37"; break;
                            case 8: spriteName = "map_38"; break;
                            case 9: spriteName = "map_39"; break;
                        }
                    }
                    break;

                case 8:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_20";
                    }
                    else
                    {
                        // Level n gives map_(39+n), from map_40 at level 1 to map_48 at level 9.
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_40"; break;
                            case 2: spriteName = "map_41"; break;
                            case 3: spriteName = "map_42"; break;
                            case 4: spriteName = "map_43"; break;
                            case 5: spriteName = "map_44"; break;
                            case 6: spriteName = "map_45"; break;
                            case 7: spriteName = "map_46"; break;
                            case 8: spriteName = "map_47"; break;
                            case 9: spriteName = "map_48"; break;
                        }
                    }
                    break;

                case 9:
                    // Type 9 uses the same three tower sprites as groundviewType 75.
                    spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_53", "map_62", "map_71" );
                    break;
            }
        }

        return spriteName;
    }

    /// <summary>
    /// Desert chips depend on the centre cell and, for river and oasis pieces, on neighbouring
    /// cells.
    /// </summary>
    private static string SpriteName_MapchipDesert( FieldDef.Mapchip[,] mapchipGrid3x3, bool isSea )
    {
        // Unlike space, the null-centre default already honours isSea.
        string spriteName = isSea ? "map_00_sea" : "map_00";

        FieldDef.Mapchip info_C1 = mapchipGrid3x3[1, 1];
        if ( info_C1 != null )
        {
            // Four base names: in-field or out-of-field, each with a sea variant.
            spriteName = info_C1.infield ? ( isSea ? "map_00_sea" : "map_00" )
                                          : ( isSea ? "map_out_sea"  : "map_out" );
            switch ( info_C1.type )
            {
                case 5:
                    if ( info_C1.state == 3 ) // 攻略終了
                    {
                        // Desert start points use map_38 and, when destroyed, map_40.
                        spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_38", "map_40" );
                    }
                    else
                    {
                        switch( info_C1.groundviewType )
                        {
                            // 平地
                            case 0: spriteName = "map_01"; break;
                            // groundviewType 0 to 5 map in order to map_01 to map_06.
                            case 1: spriteName = "map_02"; break;
                            case 2: spriteName = "map_03"; break;
                            case 3: spriteName = "map_04"; break;
                            case 4: spriteName = "map_05"; break;
                            case 5: spriteName = "map_06"; break;

                            // 川
                            case  8: spriteName = "map_24"; break;
                            // groundviewType 8 to 12 are fixed river pieces map_24 to map_28 that
                            // need no neighbour checks.
                            case  9: spriteName = "map_25"; break;
                            case 10: spriteName = "map_26"; break;
                            case 11: spriteName = "map_27"; break;
                            case 12: spriteName = "map_28"; break;
                            // groundviewType 6 picks a river piece from the neighbours; the
                            // thirteen names are passed in the order of the River helper's
                            // parameters.
                            case  6: spriteName = SpriteName_MapchipLocalSub_River( mapchipGrid3x3, "map_15", "map_13", "map_14", "map_12", "map_10", "map_08", "map_09", "map_11", "map_19", "map_17", "map_18", "map_16", "map_07" ); break;

                            // オアシス
                            case 7:
                                {
                                    // Used when none of the corner combinations below matches.
                                    spriteName = "map_01";
                                    int riverFlags = 0;
                                    int availFlags = 0;

                                    // riverFlags sets bit 1 for east, 2 for south, 4 for west and
                                    // 8 for north when that neighbour exists, is not a dummy, and
                                    // is an oasis.
                                    FieldDef.Mapchip C1_C2 = mapchipGrid3x3[1, 2]; // 東（右）
                                    if ( C1_C2 != null && ! C1_C2.dummy && C1_C2.IsOasis() ) { riverFlags += 1; }
                                    // availFlags uses the same bits for a side whose neighbour is
                                    // missing, a dummy or outside the field; such a side may stand
                                    // in for an oasis in the corner test below.
                                    if ( C1_C2 == null || C1_C2.dummy || ! C1_C2.infield )  { availFlags += 1; }

                                    FieldDef.Mapchip C2_C1 = mapchipGrid3x3[2, 1]; // 南（下）
                                    if ( C2_C1 != null && ! C2_C1.dummy && C2_C1.IsOasis() ) { riverFlags += 2; }
                                    if ( C2_C1 == null || C2_C1.dummy || ! C2_C1.infield )  { availFlags += 2; }

                                    FieldDef.Mapchip C1_C0 = mapchipGrid3x3[1, 0]; // 西（左）
                                    if ( C1_C0 != null && ! C1_C0.dummy && C1_C0.IsOasis() ) { riverFlags += 4; }
                                    if ( C1_C0 == null || C1_C0.dummy || ! C1_C0.infield )  { availFlags += 4; }

                                    FieldDef.Mapchip C0_C1 = mapchipGrid3x3[0, 1]; // 北（上）
                                    if ( C0_C1 != null && ! C0_C1.dummy && C0_C1.IsOasis() ) { riverFlags += 8; }
                                    if ( C0_C1 == null || C0_C1.dummy || ! C0_C1.infield )  { availFlags += 8; }

                                    // 上->左->下->右の順で判定
                                    int checkFlag  = 0;
                                    // Starting at 4 makes the first pass test bit 8 (north), then
                                    // 4, 2 and 1, and a final pass with no bit.
                                    int bitPosCnt  = 4;
                                    do
                                    {
                                        -- bitPosCnt;
                                        // Once bitPosCnt reaches -1 the check flag becomes 0, so
                                        // the last pass tests riverFlags on its own before the
                                        // loop condition ends it.
                                        checkFlag = ( bitPosCnt >= 0 ) ? ( 1 << bitPosCnt ) : 0;

                                        // Only one unavailable side is added per pass, and the
                                        // flag 0 pass is always tested.
                                        if ( checkFlag == 0 || ( availFlags & checkFlag ) != 0 )
                                        {
                                                 // Each break leaves the do-while on the first match.
                                                 // Example: riverFlags 1 (east oasis) and availFlags
                                                 // 8 (north outside): the first pass gives 1|8 = 9
                                                 // and map_21. With riverFlags 3 and every side in
                                                 // field, passes 8 to 1 are skipped and the final
                                                 // pass matches 3, giving map_23.
                                                 if ( ( riverFlags | checkFlag ) == (  3 ) ) // 右+下
                                            { spriteName = "map_23"; break; }
                                            else if ( ( riverFlags | checkFlag ) == (  6 ) ) // 下+左
                                            { spriteName = "map_20"; break; }
                                            else if ( ( riverFlags | checkFlag ) == ( 12 ) ) // 左+上
                                            { spriteName = "map_22"; break; }
                                            else if ( ( riverFlags | checkFlag ) == (  9 ) ) // 上+右
                                            { spriteName = "map_21"; break; }
                                        }
                                    } while( bitPosCnt >= 0 );
                                }
                                // Ends the groundviewType switch case after the oasis block.
                                break;

                            // 塔 ( LOW, MEDIUM, HIGH )
                            case 13: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_68", "map_77", "map_86" ); break;
                            // groundviewType 13 to 21 are tower pieces whose sprite depends on
                            // level.
                            case 14: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_69", "map_78", "map_87" ); break;
                            case 15: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_70", "map_79", "map_88" ); break;
                            case 16: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_71", "map_80", "map_89" ); break;
                            case 17: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_72", "map_81", "map_90" ); break;
                            case 18: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_73", "map_82", "map_91" ); break;
                            case 19: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_74", "map_83", "map_92" ); break;
                            case 20: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_75", "map_84", "map_93" ); break;
                            case 21: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_76", "map_85", "map_94" ); break;
                        }
                    }
                    break;

                case 4:
                    // Type 4 reuses the desert start-point pair without checking state.
                    spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_38", "map_40" );
                    break;

                case 6:
                    // Types 6, 7 and 8 share map_39 when destroyed in the desert set.
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_39";
                    }
                    else
                    {
                        // Level n gives map_(40+n), from map_41 to map_49.
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_41"; break;
                            case 2: spriteName = "map_42"; break;
                            case 3: spriteName = "map_43"; break;
                            case 4: spriteName = "map_44"; break;
                            case 5: spriteName = "map_45"; break;
                            case 6: spriteName = "map_46"; break;
                            case 7: spriteName = "map_47"; break;
                            case 8: spriteName = "map_48"; break;
                            case 9: spriteName = "map_49"; break;
                        }
                    }
                    break;

                case 7:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_39";
                    }
                    else
                    {
                        // Level n gives map_(49+n), from map_50 to map_58.
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_50"; break;
                            case 2: spriteName = "map_51"; break;
                            case 3: spriteName = "map_52"; break;
                            case 4: spriteName = "map_53"; break;
                            case 5: spriteName = "map_54"; break;
                            case 6: spriteName = "map_55"; break;
                            case 7: spriteName = "map_56"; break;
                            case 8: spriteName = "map_57"; break;
                            case 9: spriteName = "map_58"; break;
                        }
                    }
                    break;

                case 8:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_39";
                    }
                    else
                    {
                        // Level n gives map_(58+n), from map_59 to map_67.
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_59"; break;
                            case 2: spriteName = "map_60"; break;
                            case 3: spriteName = "map_61"; break;
                            case 4: spriteName = "map_62"; break;
                            case 5: spriteName = "map_63"; break;
                            case 6: spriteName = "map_64"; break;
                            case 7: spriteName = "map_65"; break;
                            case 8: spriteName = "map_66"; break;
                            case 9: spriteName = "map_67"; break;
                        }
                    }
                    break;

                case 9:
                    // Type 9 uses the same tower sprites as groundviewType 17.
                    spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_72", "map_81", "map_90" );
                    break;
            }
        }

        return spriteName;
    }

    /// <summary>
    /// Forest chips follow the same layout as desert with its own groundviewType range 22 to 42 and
    /// sprite numbers, and no oasis case.
    /// </summary>
    private static string SpriteName_MapchipForest( FieldDef.Mapchip[,] mapchipGrid3x3, bool isSea )
    {
        string spriteName = isSea ? "map_00_sea" : "map_00";

        FieldDef.Mapchip info_C1 = mapchipGrid3x3[1, 1];
        if ( info_C1 != null )
        {
            spriteName = info_C1.infield ? ( isSea ? "map_00_sea" : "map_00" )
                                          : ( isSea ? "map_out_sea"  : "map_out" );
            switch ( info_C1.type )
            {
                case 5:
                    if ( info_C1.state == 3 ) // 攻略終了
                    {
                        // Forest start points use map_32 and, when destroyed, map_34.
                        spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_32", "map_34" );
                    }
                    else
                    {
                        switch( info_C1.groundviewType )
                        {
                            // 平地
                            case 22: spriteName = "map_01_a"; break;
                            // groundviewType 22 to 24 are three variants of map_01; 25 to 32 map
                            // to map_02 to map_09, with 29 giving map_07 and 30 giving map_06.
                            case 23: spriteName = "map_01_b"; break;
                            case 24: spriteName = "map_01_c"; break;
                            case 25: spriteName = "map_02"  ; break;
                            case 26: spriteName = "map_03"  ; break;
                            case 27: spriteName = "map_04"  ; break;
                            case 28: spriteName = "map_05"  ; break;
                            case 29: spriteName = "map_07"  ; break;
                            case 30: spriteName = "map_06"  ; break;
                            case 31: spriteName = "map_08"  ; break;
                            case 32: spriteName = "map_09"  ; break;

                            // 川
                            case 33: spriteName = SpriteName_MapchipLocalSub_River( mapchipGrid3x3, "map_18", "map_16", "map_17", "map_15", "map_13", "map_11", "map_12", "map_14", "map_22", "map_20", "map_21", "map_19", "map_10" ); break;

                            // 塔 ( LOW, MEDIUM, HIGH )
                            case 34: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_62", "map_71", "map_80" ); break;
                            // groundviewType 34 to 42 are towers whose sprites depend on level.
                            case 35: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_63", "map_72", "map_81" ); break;
                            case 36: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_64", "map_73", "map_82" ); break;
                            case 37: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_65", "map_74", "map_83" ); break;
                            case 38: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_66", "map_75", "map_84" ); break;
                            case 39: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_67", "map_76", "map_85" ); break;
                            case 40: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_68", "map_77", "map_86" ); break;
                            case 41: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_69", "map_78", "map_87" ); break;
                            case 42: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_70", "map_79", "map_88" ); break;
                        }
                    }
                    break;

                case 4:
                    spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_32", "map_34" );
                    break;

                case 6:
                    // Types 6, 7 and 8 share map_33 when destroyed; intact levels n map to
                    // map_(34+n), map_(43+n) and map_(52+n) for types 6, 7 and 8.
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_33";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_35"; break;
                            case 2: spriteName = "map_36"; break;
                            case 3: spriteName = "map_37"; break;
                            case 4: spriteName = "map_38"; break;
                            case 5: spriteName = "map_39"; break;
                            case 6: spriteName = "map_40"; break;
                            case 7: spriteName = "map_41"; break;
                            case 8: spriteName = "map_42"; break;
                            case 9: spriteName = "map_43"; break;
                        }
                    }
                    break;

                case 7:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_33";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_44"; break;
                            case 2: spriteName = "map_45"; break;
                            case 3: spriteName = "map_46"; break;
                            case 4: spriteName = "map_47"; break;
                            case 5: spriteName = "map_48"; break;
                            case 6: spriteName = "map_49"; break;
                            case 7: spriteName = "map_50"; break;
                            case 8: spriteName = "map_51"; break;
                            case 9: spriteName = "map_52"; break;
                        }
                    }
                    break;

                case 8:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_33";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_53"; break;
                            case 2: spriteName = "map_54"; break;
                            case 3: spriteName = "map_55"; break;
                            case 4: spriteName = "map_56"; break;
                            case 5: spriteName = "map_57"; break;
                            case 6: spriteName = "map_58"; break;
                            case 7: spriteName = "map_59"; break;
                            case 8: spriteName = "map_60"; break;
                            case 9: spriteName = "map_61"; break;
                        }
                    }
                    break;

                case 9:
                    // Type 9 uses the same tower sprites as groundviewType 38.
                    spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_66", "map_75", "map_84" );
                    break;
            }
        }

        return spriteName;
    }

    /// <summary>
    /// Wilderness chips use groundviewType 43 to 61 for flat, river and tower pieces.
    /// </summary>
    private static string SpriteName_MapchipWilderness( FieldDef.Mapchip[,] mapchipGrid3x3, bool isSea )
    {
        string spriteName = isSea ? "map_00_sea" : "map_00";

        FieldDef.Mapchip info_C1 = mapchipGrid3x3[1, 1];
        if( info_C1 != null )
        {
            spriteName = info_C1.infield ? ( isSea ? "map_00_sea" : "map_00" )
                                          : ( isSea ? "map_out_sea"  : "map_out" );
            switch( info_C1.type )
            {
                case 5:
                    if ( info_C1.state == 3 ) // 攻略終了
                    {
                        // Wilderness start points use map_50 and, when destroyed, map_52.
                        spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_50", "map_52" );
                    }
                    else
                    {
                        switch( info_C1.groundviewType )
                        {
                            // 平地
                            case 43: spriteName = "map_01"; break;
                            // groundviewType 43 to 51 map in order to map_01 to map_09.
                            case 44: spriteName = "map_02"; break;
                            case 45: spriteName = "map_03"; break;
                            case 46: spriteName = "map_04"; break;
                            case 47: spriteName = "map_05"; break;
                            case 48: spriteName = "map_06"; break;
                            case 49: spriteName = "map_07"; break;
                            case 50: spriteName = "map_08"; break;
                            case 51: spriteName = "map_09"; break;

                            // 川
                            case 52: spriteName = SpriteName_MapchipLocalSub_River( mapchipGrid3x3, "map_18", "map_16", "map_17", "map_15", "map_13", "map_11", "map_12", "map_14", "map_22", "map_20", "map_21", "map_19", "map_10" ); break;

                            // 塔 ( LOW, MEDIUM, HIGH )
                            case 53: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_53", "map_62", "map_71" ); break;
                            // groundviewType 52 is the river piece; 53 to 61 are towers whose
                            // sprites depend on level.
                            case 54: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_54", "map_63", "map_72" ); break;
                            case 55: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_55", "map_64", "map_73" ); break;
                            case 56: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_56", "map_65", "map_74" ); break;
                            case 57: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_57", "map_66", "map_75" ); break;
                            case 58: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_58", "map_67", "map_76" ); break;
                            case 59: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_59", "map_68", "map_77" ); break;
                            case 60: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_60", "map_69", "map_78" ); break;
                            case 61: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_61", "map_70", "map_79" ); break;
                        }
                    }
                    break;

                case 4:
                    spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_50", "map_52" );
                    break;

                case 6:
                    // Types 6, 7 and 8 share map_51 when destroyed; intact levels n map to
                    // map_(22+n), map_(31+n) and map_(40+n).
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_51";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_23"; break;
                            case 2: spriteName = "map_24"; break;
                            case 3: spriteName = "map_25"; break;
                            case 4: spriteName = "map_26"; break;
                            case 5: spriteName = "map_27"; break;
                            case 6: spriteName = "map_28"; break;
                            case 7: spriteName = "map_29"; break;
                            case 8: spriteName = "map_30"; break;
                            case 9: spriteName = "map_31"; break;
                        }
                    }
                    break;

                case 7:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_51";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_32"; break;
                            case 2: spriteName = "map_33"; break;
                            case 3: spriteName = "map_34"; break;
                            case 4: spriteName = "map_35"; break;
                            case 5: spriteName = "map_36"; break;
                            case 6: spriteName = "map_37"; break;
                            case 7: spriteName = "map_38"; break;
                            case 8: spriteName = "map_39"; break;
                            case 9: spriteName = "map_40"; break;
                        }
                    }
                    break;

                case 8:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_51";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_41"; break;
                            case 2: spriteName = "map_42"; break;
                            case 3: spriteName = "map_43"; break;
                            case 4: spriteName = "map_44"; break;
                            case 5: spriteName = "map_45"; break;
                            case 6: spriteName = "map_46"; break;
                            case 7: spriteName = "map_47"; break;
                            case 8: spriteName = "map_48"; break;
                            case 9: spriteName = "map_49"; break;
                        }
                    }
                    break;

                case 9:
                    // Type 9 uses the same tower sprites as groundviewType 57.
                    spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_57", "map_66", "map_75" );
                    break;
            }
        }

        return spriteName;
    }

    /// <summary>
    /// Snow uses exactly the desert sprite names with groundviewType shifted by 80: 80 to 85 flat,
    /// 86 computed river, 87 oasis, 88 to 92 fixed river, 93 to 101 towers.
    /// </summary>
    private static string SpriteName_MapchipSnow( FieldDef.Mapchip[,] mapchipGrid3x3, bool isSea )
    {
        string spriteName = isSea ? "map_00_sea" : "map_00";

        FieldDef.Mapchip info_C1 = mapchipGrid3x3[1, 1];
        if ( info_C1 != null )
        {
            spriteName = info_C1.infield ? ( isSea ? "map_00_sea" : "map_00" )
                                          : ( isSea ? "map_out_sea"  : "map_out" );
            switch ( info_C1.type )
            {
                case 5:
                    if ( info_C1.state == 3 ) // 攻略終了
                    {
                        // Same start-point pair as the desert set, map_38 and map_40.
                        spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_38", "map_40" );
                    }
                    else
                    {
                        switch( info_C1.groundviewType )
                        {
                            // 平地
                            case 80: spriteName = "map_01"; break;
                            case 81: spriteName = "map_02"; break;
                            case 82: spriteName = "map_03"; break;
                            case 83: spriteName = "map_04"; break;
                            case 84: spriteName = "map_05"; break;
                            case 85: spriteName = "map_06"; break;

                            // 川
                            case 88: spriteName = "map_24"; break;
                            case 89: spriteName = "map_25"; break;
                            case 90: spriteName = "map_26"; break;
                            case 91: spriteName = "map_27"; break;
                            case 92: spriteName = "map_28"; break;
                            // Same thirteen river names and order as the desert river piece.
                            case 86: spriteName = SpriteName_MapchipLocalSub_River( mapchipGrid3x3, "map_15", "map_13", "map_14", "map_12", "map_10", "map_08", "map_09", "map_11", "map_19", "map_17", "map_18", "map_16", "map_07" ); break;

                            // オアシス
                            case 87:
                                {
                                    // The oasis test repeats the desert logic: the same neighbour
                                    // bits, order of checks and corner sprites.
                                    spriteName = "map_01";
                                    int riverFlags = 0;
                                    int availFlags = 0;

                                    FieldDef.Mapchip C1_C2 = mapchipGrid3x3[1, 2]; // 東（右）
                                    if ( C1_C2 != null && ! C1_C2.dummy && C1_C2.IsOasis() ) { riverFlags += 1; }
                                    if ( C1_C2 == null || C1_C2.dummy || ! C1_C2.infield )  { availFlags += 1; }

                                    FieldDef.Mapchip C2_C1 = mapchipGrid3x3[2, 1]; // 南（下）
                                    if ( C2_C1 != null && ! C2_C1.dummy && C2_C1.IsOasis() ) { riverFlags += 2; }
                                    if ( C2_C1 == null || C2_C1.dummy || ! C2_C1.infield )  { availFlags += 2; }

                                    FieldDef.Mapchip C1_C0 = mapchipGrid3x3[1, 0]; // 西（左）
                                    if ( C1_C0 != null && ! C1_C0.dummy && C1_C0.IsOasis() ) { riverFlags += 4; }
                                    if ( C1_C0 == null || C1_C0.dummy || ! C1_C0.infield )  { availFlags += 4; }

                                    FieldDef.Mapchip C0_C1 = mapchipGrid3x3[0, 1]; // 北（上）
                                    if ( C0_C1 != null && ! C0_C1.dummy && C0_C1.IsOasis() ) { riverFlags += 8; }
                                    if ( C0_C1 == null || C0_C1.dummy || ! C0_C1.infield )  { availFlags += 8; }

                                    // 上->左->下->右の順で判定
                                    int checkFlag  = 0;
                                    // As in the desert oasis, passes test north, west, south, east
                                    // and then no added side.
                                    int bitPosCnt  = 4;
                                    do
                                    {
                                        -- bitPosCnt;
                                        checkFlag = ( bitPosCnt >= 0 ) ? ( 1 << bitPosCnt ) : 0;

                                        if ( checkFlag == 0 || ( availFlags & checkFlag ) != 0 )
                                        {
                                                 // A match on 3, 6, 12 or 9 picks the corner sprite
                                                 // and breaks out of the loop; with no match the name
                                                 // stays map_01.
                                                 if ( ( riverFlags | checkFlag ) == (  3 ) ) // 右+下
                                            { spriteName = "map_23"; break; }
                                            else if ( ( riverFlags | checkFlag ) == (  6 ) ) // 下+左
                                            { spriteName = "map_20"; break; }
                                            else if ( ( riverFlags | checkFlag ) == ( 12 ) ) // 左+上
                                            { spriteName = "map_22"; break; }
                                            else if ( ( riverFlags | checkFlag ) == (  9 ) ) // 上+右
                                            { spriteName = "map_21"; break; }
                                        }
                                    } while( bitPosCnt >= 0 );
                                }
                                break;
                                

                            // 塔 ( LOW, MEDIUM, HIGH )
                            case 93: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_68", "map_77", "map_86" ); break;
                            // groundviewType 93 to 101 pass the same tower triples as desert 13 to
                            // 21.
                            case 94: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_69", "map_78", "map_87" ); break;
                            case 95: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_70", "map_79", "map_88" ); break;
                            case 96: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_71", "map_80", "map_89" ); break;
                            case 97: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_72", "map_81", "map_90" ); break;
                            case 98: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_73", "map_82", "map_91" ); break;
                            case 99: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_74", "map_83", "map_92" ); break;
                            case 100: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_75", "map_84", "map_93" ); break;
                            case 101: spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_76", "map_85", "map_94" ); break;
                        }
                    }
                    break;

                case 4:
                    // Type 4 reuses the snow start-point pair without checking state.
                    spriteName = SpriteName_MapchipLocalSub_StartPoint( info_C1, "map_38", "map_40" );
                    break;

                case 6:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        // Snow shares map_39 as the destroyed sprite for types 6, 7 and 8, as
                        // desert does.
                        spriteName = "map_39";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            // Level n gives map_(40+n), as in the desert set.
                            case 1: spriteName = "map_41"; break;
                            case 2: spriteName = "map_42"; break;
                            case 3: spriteName = "map_43"; break;
                            case 4: spriteName = "map_44"; break;
                            case 5: spriteName = "map_45"; break;
                            case 6: spriteName = "map_46"; break;
                            case 7: spriteName = "map_47"; break;
                            case 8: spriteName = "map_48"; break;
                            case 9: spriteName = "map_49"; break;
                        }
                    }
                    break;

                case 7:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_39";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_50"; break;
                            case 2: spriteName = "map_51"; break;
                            case 3: spriteName = "map_52"; break;
                            case 4: spriteName = "map_53"; break;
                            case 5: spriteName = "map_54"; break;
                            case 6: spriteName = "map_55"; break;
                            case 7: spriteName = "map_56"; break;
                            case 8: spriteName = "map_57"; break;
                            case 9: spriteName = "map_58"; break;
                        }
                    }
                    break;

                case 8:
                    if ( info_C1.destroyState == 1 ) // 破壊状態
                    {
                        spriteName = "map_39";
                    }
                    else
                    {
                        switch( info_C1.level )
                        {
                            case 1: spriteName = "map_59"; break;
                            case 2: spriteName = "map_60"; break;
                            case 3: spriteName = "map_61"; break;
                            case 4: spriteName = "map_62"; break;
                            case 5: spriteName = "map_63"; break;
                            case 6: spriteName = "map_64"; break;
                            case 7: spriteName = "map_65"; break;
                            case 8: spriteName = "map_66"; break;
                            case 9: spriteName = "map_67"; break;
                        }
                    }
                    break;

                case 9:
                    // Type 9 uses the same tower sprites as groundviewType 97.
                    spriteName = SpriteName_MapchipLocalSub_TowerImp( info_C1, "map_72", "map_81", "map_90" );
                    break;
            }
        }

        return spriteName;
    }

    /// <summary>
    /// Only destroyState 1 selects the destroyed name; every other value, 0 included, keeps the
    /// normal one.
    /// </summary>
    private static string SpriteName_MapchipLocalSub_StartPoint( FieldDef.Mapchip mapchipInfo, string nameNormal, string nameDestroyed )
    {
        string spriteName = nameNormal;

        if ( mapchipInfo.destroyState == 1 ) // 破壊状態
        {
            spriteName = nameDestroyed;
        }

        return spriteName;
    }

    /// <summary>
    /// Picks a river piece from which of the four neighbours are land, meaning present, not a
    /// dummy, in field and not river, and from the diagonals when no side is land.
    /// </summary>
    private static string SpriteName_MapchipLocalSub_River( FieldDef.Mapchip[,] mapchipGrid3x3, string nameNE__, string name_ES_, string name__SW, string nameN__W, string nameN___, string name_E__, string name__S_, string name___W, string nameCornerNE__, string nameCorner_ES_, string nameCorner__SW, string nameCornerN__W, string nameCorner____ )
    {
        // Returned for every combination the checks below do not name.
        string spriteName = nameCorner____;

        // Bits 1, 2, 4 and 8 mark land to the east, south, west and north.
        int patternBits = 0;

        FieldDef.Mapchip C1_C2 = mapchipGrid3x3[1, 2]; // 東（右）
        if ( C1_C2 != null && ! C1_C2.dummy && C1_C2.infield && ! C1_C2.IsRiver() ) { patternBits += 1; }

        FieldDef.Mapchip C2_C1 = mapchipGrid3x3[2, 1]; // 南（下）
        if ( C2_C1 != null && ! C2_C1.dummy && C2_C1.infield && ! C2_C1.IsRiver() ) { patternBits += 2; }

        FieldDef.Mapchip C1_C0 = mapchipGrid3x3[1, 0]; // 西（左）
        if ( C1_C0 != null && ! C1_C0.dummy && C1_C0.infield && ! C1_C0.IsRiver() ) { patternBits += 4; }

        FieldDef.Mapchip C0_C1 = mapchipGrid3x3[0, 1]; // 北（上）
        if ( C0_C1 != null && ! C0_C1.dummy && C0_C1.infield && ! C0_C1.IsRiver() ) { patternBits += 8; }

             // Two adjacent land sides or a single one select a piece: 3 (east and south) gives
             // nameNE__ and 1 (east only) gives nameN___. Opposite pairs such as 5 or 10, three
             // sides, or all four keep the default.
             if ( patternBits == 3 ) { spriteName = nameNE__; }
        else if ( patternBits == 6 ) { spriteName = name_ES_; }
        else if ( patternBits == 12) { spriteName = name__SW; }
        else if ( patternBits == 9 ) { spriteName = nameN__W; }
        else if ( patternBits == 1 ) { spriteName = nameN___; }
        else if ( patternBits == 2 ) { spriteName = name_E__; } 
        else if ( patternBits == 4 ) { spriteName = name__S_; }
        else if ( patternBits == 8 ) { spriteName = name___W; }
        else if ( patternBits == 0 )
        {
            // パターンが無いので角を調べる。
            int cornerPatternBits = 0;

            // Each land corner sets the two bits of its adjacent sides: south-east 3, south-west
            // 6, north-west 12, north-east 9.
            FieldDef.Mapchip C2_C2 = mapchipGrid3x3[2, 2]; // 南東（右下）
            if ( C2_C2 != null && ! C2_C2.dummy && C2_C2.infield && ! C2_C2.IsRiver() ) { cornerPatternBits |= 3; }

            FieldDef.Mapchip C2_C0 = mapchipGrid3x3[2, 0]; // 南西（左下）
            if ( C2_C0 != null && ! C2_C0.dummy && C2_C0.infield && ! C2_C0.IsRiver() ) { cornerPatternBits |= 6; } 

            FieldDef.Mapchip C0_C0 = mapchipGrid3x3[0, 0]; // 北西（左上）
            if ( C0_C0 != null && ! C0_C0.dummy && C0_C0.infield && ! C0_C0.IsRiver() ) { cornerPatternBits |= 12; } 

            FieldDef.Mapchip C0_C2 = mapchipGrid3x3[0, 2]; // 北東（右上）
            if ( C0_C2 != null && ! C0_C2.dummy && C0_C2.infield && ! C0_C2.IsRiver() ) { cornerPatternBits |= 9; }

                 // Only a single land corner matches: north-west alone gives 12 and
                 // nameCorner__SW, while south-east plus south-west gives 7 and keeps the default.
                 if ( cornerPatternBits == 3 ) { spriteName = nameCornerNE__; }
            else if ( cornerPatternBits == 6 ) { spriteName = nameCorner_ES_; }
            else if ( cornerPatternBits == 12) { spriteName = nameCorner__SW; }
            else if ( cornerPatternBits == 9 ) { spriteName = nameCornerN__W; }
            else if ( cornerPatternBits == 0 ) { spriteName = nameCorner____; }
        }

        return spriteName;
    }

    private static string SpriteName_MapchipLocalSub_TowerImp( FieldDef.Mapchip mapchipInfo, string nameLow, string nameMid, string nameHigh )
    {
        // Level 6 and above is high and levels 3 to 5 are mid; anything below 3, zero and negative
        // included, is low. Level 4, for example, returns nameMid.
        if( mapchipInfo.level >= 6 ) { return nameHigh; }
        if( mapchipInfo.level >= 3 ) { return nameMid; }
        return nameLow;
    }
}

/*
 * Turns a server quest prize into display data. The constructor maps the prize type and id to a
 * Kind, and Setup fills the kind, name, amount, common atlas and sprite name from spriteNameDict.
 * Consumption items and unmatched types then override the atlas with the item atlas. Consumption
 * items also take their sprite from the item id. IsPrize records whether any mapping was applied.
 */
using System;
using System.Collections.Generic;

public class QuestPrizeInfo
{
    public const string ATLAS_NAME_ITEM = "item";
	public const string ATLAS_NAME_ICON_COMMON = "icon_cmn";
	
    public enum Kind
    {
        Coin,
        Oil,
        Metal,
        Cp,
        Dp,
        Medal,
        SimExp,
        Reign,
        MS,
        BattleShip,
        Pilot,
        Supporter,
        Action,
        Consumption,
		ActionMS,
		Colosseum,
		Badge,
		RareBadge,
        Another,
        None,
    }
    
    #region ATLAS NAME
    
    /// <summary>
    /// Kinds missing from this table, such as Consumption, keep whatever IconSpriteName was already
    /// set when Setup runs.
    /// </summary>
    private static readonly Dictionary<Kind, string> spriteNameDict = new Dictionary<Kind, string>
        {
            { Kind.Coin, "spr_icon_capital" },
            { Kind.Oil, "spr_icon_oil" },
            { Kind.Metal, "spr_icon_metal" },
            { Kind.Cp, "spr_icon_cp" },
            { Kind.Dp, "spr_icon_dp" },
            { Kind.Medal, "spr_icon_coin_medal" },
            { Kind.SimExp, "spr_icon_exp" },
            { Kind.Reign, "spr_icon_flag" },
            { Kind.MS, "spr_card_ms" },
            { Kind.Pilot, "spr_card_pilot" },
            { Kind.Supporter, "spr_card_chief" },
            { Kind.BattleShip, "spr_card_bs" },
            { Kind.Action, "spr_icon_act" },
            { Kind.ActionMS, "spr_card_ms" },
			{ Kind.Colosseum, "spr_icon_colosseum" },
			{ Kind.Badge, "ex_icon_b" }, // Bクラスバッジ
			{ Kind.RareBadge, "ex_icon_a" }, // Rクラスバッジ
			
			{ Kind.Another, "spr_icon_attache_case" },
            { Kind.None, "dummy" },
    
        };
    #endregion
    
    public Kind PrizeIconKind { get; private set; }
    
    /// <summary>
    /// Stays false, with every other property left at its default, when a type 400 or 3300 prize
    /// has an id not listed in the constructor.
    /// </summary>
    public bool IsPrize { get; private set; }
    
	public string AtlasName { get; private set; }
    public string IconSpriteName { get; private set; }
	public string Name { get; private set; }
    public int Amount { get; private set; }
	
    #region Functions
    
    
    public QuestPrizeInfo(SSvQuestPrize prize)
    {
        IsPrize = false;
        
        switch(prize.type)
        {
            // RESOURCE
            case 400:
                    // Ids other than 0, 1 and 2 call no Setup, so the prize remains a non-prize.
                    switch(prize.id)
                    {
                        // CAPITAL
                        case 0: Setup(Kind.Coin, prize); break;					
                        // OIL
                        case 1: Setup(Kind.Oil, prize); break;					
                        // METAL
                        case 2: Setup(Kind.Metal, prize); break;					
                    }
                break;
    
            
			case 300: // medal
				Setup(Kind.Medal, prize);
				break;
            // DP
            case 600: Setup(Kind.Dp, prize); break;
            
            // CP
            case 700: Setup(Kind.Cp, prize); break;
                
            // EXPERIENCE
            case 2200: Setup(Kind.SimExp, prize); break;
                
            // MOBILE SUIT
            case 100: Setup(Kind.MS, prize); break;
            
            
            // BATTLE SHIP
            case 1700: Setup(Kind.BattleShip, prize); break;
            // CHIEF
            case 1800: Setup(Kind.Supporter, prize); break;
            // PILOT
            case 1900: Setup(Kind.Pilot, prize); break;
			
            case 2700: Setup(Kind.ActionMS, prize); break;
			
            // ACTION POINT DRAIN RESTORE
            case 800: Setup(Kind.Action, prize); break;
            
            // REIGN
            case 2300:
            case 2400: Setup(Kind.Reign, prize); break;
                
             // consumption item
            case 900: SetupForConsumptionItem(prize.id, prize); break;
			case 3100: // colosseum
				Setup(Kind.Colosseum, prize);
				break;
			// Only ids 10000 and 20000 map to badges. For example, type 3300 with id 10000 gives
			// Kind.Badge with sprite ex_icon_b in the common atlas.
			case 3300:
				switch (prize.id)
				{	
	                // Bクラスバッジ
					case 10000:
						Setup(Kind.Badge, prize);
						break;
	                // Rクラスバッジ
					case 20000:
						Setup(Kind.RareBadge, prize);
						break;
				}
			break;
			default:
                Setup(Kind.Another, prize);
				// Runs after Setup, so it replaces the common atlas that Setup always assigns.
				AtlasName = ATLAS_NAME_ITEM;
                break;
        }
    }
    
    /// <summary>
    /// Setups for consumption item.
    /// </summary>
    /// <param name="itemId">Item identifier.</param>
    /// <param name="prize">Prize.</param>
    public void SetupForConsumptionItem(int itemId, SSvQuestPrize prize)
    {
        Setup(Kind.Consumption, prize);        
        // Setup finds no dictionary entry for Consumption, so this line supplies the sprite. The
        // sprite and the atlas must both be set after Setup, because Setup resets the atlas to the
        // common one.
        IconSpriteName = CommonDef.ItemId2SprName(itemId);
        AtlasName = ATLAS_NAME_ITEM;
    }
    
    public void Setup(Kind kind, SSvQuestPrize prize)
    {
		PrizeIconKind = kind;
		Name = prize.name;
	    Amount = prize.num;
		AtlasName = ATLAS_NAME_ICON_COMMON;

        string iconSpriteName;
        // For kinds without an entry, TryGetValue leaves IconSpriteName unchanged instead of
        // throwing.
        if(spriteNameDict.TryGetValue(kind, out iconSpriteName))
        {
            IconSpriteName = iconSpriteName;
        }
        
        IsPrize = true;
    }
    #endregion
}

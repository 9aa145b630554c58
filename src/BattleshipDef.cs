/// <summary>
/// Converts a battleship category to its game-definition number: Space gives 1, Ground 2, Water 3,
/// and Universal, None or Max give 0. Also decides whether a battleship is usable: it must be
/// unlocked in PlayerContext, or the player must hold at least one of its unlock item, looked up
/// with a first argument of 1.
/// </summary>
public class BattleshipDef
{
	// 母艦種別

	public enum Category
	{
		None = -1,		// なし

		Universal,		// 汎用
		Space,			// 宇宙専用
		Ground,			// 地上専用
		Water,			// 水中専用

		Max
	}

	//////////////////////////////////////////////////////////////////
	// 母艦種別に対応するゲーム定義での母艦種別を返す
	public static int GetGameDefCategory(Category category)
	{
		int gamedefCategory = 0;

		switch(category)
		{
		case Category.Space:	gamedefCategory = 1;	break;
		case Category.Ground:	gamedefCategory = 2;	break;
		case Category.Water:	gamedefCategory = 3;	break;
		}

		return(gamedefCategory);
	}

	//////////////////////////////////////////////////////////////////
	// 使用可能な母艦かどうかをチェック
	public static bool IsEnableBattleship(SSvBattleShipBaseData bs)
	{
		// 確認済みなら使用可能
		if(PlayerContext.IsBattleshipUnlocked(bs.id))
		{
			return true;
		}

		// 母艦のアンロックアイテムが所持していないと使用できない
		SSvItem item = PlayerContext.GetItem(1, bs.unlock_item_id);

		// 所持していない
		if(item == null)
		{
			return false;
		}

		// 個数ゼロ個
		if(item.num <= 0)
		{
			return false;
		}

		return true;
	}
}

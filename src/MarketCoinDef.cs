/// <summary>
/// Integer codes for two card kinds, gold and platinum cards.
/// </summary>
public class MarketCoinDef
{
    /** 黄金カード */
    public const int MARKET_COIN_NORMAL = 10000;
    /** プラチナカード */
    public const int MARKET_COIN_RARE = 20000;
}

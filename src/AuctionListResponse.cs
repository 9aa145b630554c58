/*
 * Holds one page of auction listings with their monster and pilot arrays, plus the current and
 * maximum page, and fills them through ServerResponseParseHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AuctionListResponse : ServerWebResponse
{
    public SSvAuctionItem[] auction_list;
    public SSvMobileSuit[] monster_list;
    public SSvPilot[] pilot_list;
    public int page;
    public int page_max;

    /// <summary>
    /// The arrays start null and page and page_max start at 0, so an unparsed reply reads as page 0
    /// of 0 with no lists.
    /// </summary>
    public AuctionListResponse()
    {
        this.auction_list = null;
        this.monster_list = null;
        this.pilot_list = null;
        this.page = 0;
        this.page_max = 0;
        base.__type = "AuctionList";
    }

    /// <summary>
    /// Any exception from a helper step is saved via SetException and stops the loop without
    /// rethrowing. The yield is outside the try because C# forbids yield return in a try with a
    /// catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AuctionListResponse(dictionary, this);
        bool hasNext = true;
        while (hasNext)
        {
            try
            {
                hasNext = parser.MoveNext();
            }
            catch (Exception ex)
            {
                this.SetException(ex);
                hasNext = false;
            }
            if (hasNext)
            {
                yield return parser;
            }
        }
    }
}

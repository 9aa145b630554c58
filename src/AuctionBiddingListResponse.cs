/*
 * Holds the bid list together with accompanying monster and pilot arrays, and fills them by
 * stepping ServerResponseParseHelper's enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AuctionBiddingListResponse : ServerWebResponse
{
    public SSvAuctionItem[] bid_list;
    public SSvMobileSuit[] monster_list;
    public SSvPilot[] pilot_list;

    /// <summary>
    /// All three arrays stay null until parsing, so an unparsed or failed reply leaves them null
    /// rather than empty.
    /// </summary>
    public AuctionBiddingListResponse()
    {
        this.bid_list = null;
        this.monster_list = null;
        this.pilot_list = null;
        base.__type = "AuctionBiddingList";
    }

    /// <summary>
    /// Each MoveNext is wrapped in try; a failure is recorded with SetException and ends
    /// enumeration. The yield stays outside because C# rejects it in a try with a catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AuctionBiddingListResponse(dictionary, this);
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

/*
 * Receives the AuctionBid reply, which carries resource information, and fills it through
 * ServerResponseParseHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AuctionBidResponse : ServerWebResponse
{
    public SSvResourceInfo resource;

    /// <summary>
    /// resource starts as a fresh SSvResourceInfo rather than null, so it is non-null even before
    /// parsing.
    /// </summary>
    public AuctionBidResponse()
    {
        this.resource = new SSvResourceInfo();
        base.__type = "AuctionBid";
    }

    /// <summary>
    /// A throw from any helper step is stored with SetException and ends the loop. The yield sits
    /// outside the try because of C#'s rule against yield return inside a try with a catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AuctionBidResponse(dictionary, this);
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

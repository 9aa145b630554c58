/*
 * Receives the AuctionSellCancel reply. It has no fields, so parsing only runs the helper and
 * records any failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AuctionSellCancelResponse : ServerWebResponse
{
    public AuctionSellCancelResponse()
    {
        base.__type = "AuctionSellCancel";
    }

    /// <summary>
    /// Each MoveNext runs in a try; a throw goes to SetException and ends enumeration. The yield is
    /// kept outside because C# rejects it in a try with a catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AuctionSellCancelResponse(dictionary, this);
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

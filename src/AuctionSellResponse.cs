/*
 * Receives the AuctionSell reply. It has no fields, so parsing only drives the helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AuctionSellResponse : ServerWebResponse
{
    public AuctionSellResponse()
    {
        base.__type = "AuctionSell";
    }

    /// <summary>
    /// Each helper step is tried on its own; an exception is stored by SetException and ends the
    /// loop. The yield stays outside because C# forbids it in a try with a catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AuctionSellResponse(dictionary, this);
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

/*
 * Receives the AllianceSubleaderSet reply. It has no fields of its own, so parsing only drives the
 * helper and records failures.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceSubleaderSetResponse : ServerWebResponse
{
    public AllianceSubleaderSetResponse()
    {
        base.__type = "AllianceSubleaderSet";
    }

    /// <summary>
    /// Each MoveNext runs in a try; an exception goes to SetException and ends enumeration. The
    /// yield is outside because C# forbids yield return in a try with a catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AllianceSubleaderSetResponse(dictionary, this);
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

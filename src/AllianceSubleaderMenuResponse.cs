/*
 * Receives the member list returned for the sub-leader menu and fills it by stepping
 * ServerResponseParseHelper's enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceSubleaderMenuResponse : ServerWebResponse
{
    public SSvAllianceMemberList[] members;

    /// <summary>
    /// members is null until parsing fills it, so readers must handle null when parsing never ran
    /// or failed.
    /// </summary>
    public AllianceSubleaderMenuResponse()
    {
        this.members = null;
        base.__type = "AllianceSubleaderMenu";
    }

    /// <summary>
    /// Catches failures per MoveNext, stores them with SetException and stops the loop. The yield
    /// is outside the try because C# disallows yield return in a try with a catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AllianceSubleaderMenuResponse(dictionary, this);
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

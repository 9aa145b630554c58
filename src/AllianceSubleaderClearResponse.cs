using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Receives the AllianceSubleaderClear reply. It has no fields of its own, so parsing only runs the
/// helper and records any failure.
/// </summary>
public class AllianceSubleaderClearResponse : ServerWebResponse
{
    public AllianceSubleaderClearResponse()
    {
        base.__type = "AllianceSubleaderClear";
    }

    /// <summary>
    /// Runs each MoveNext inside try; an exception is saved by SetException and ends enumeration.
    /// The yield stays outside because C# forbids it in a try with a catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AllianceSubleaderClearResponse(dictionary, this);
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

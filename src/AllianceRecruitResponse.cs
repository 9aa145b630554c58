/*
 * Receives the AllianceRecruit reply. recruit_flg stays 0 until ParseResponse lets
 * ServerResponseParseHelper fill it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceRecruitResponse : ServerWebResponse
{
    public int recruit_flg;

    public AllianceRecruitResponse()
    {
        this.recruit_flg = 0;
        base.__type = "AllianceRecruit";
    }

    /// <summary>
    /// Advances the helper one step at a time. An exception is recorded with SetException and ends
    /// enumeration quietly. The yield stays outside the try because C# forbids it in a try with a
    /// catch.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AllianceRecruitResponse(dictionary, this);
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

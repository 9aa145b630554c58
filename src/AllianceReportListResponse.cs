/*
 * Holds one page of alliance reports together with the alliance header fields, and fills them by
 * stepping ServerResponseParseHelper's enumerator for this type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceReportListResponse : ServerWebResponse
{
    public int alliance_id;
    public string breakaway_msg;
    public SSvButton[] button_list;
    public int cur_page;
    public int flg_recruit;
    public int max_page;
    public int member_num;
    public string name;
    public SSvAllianceReport[] reports;
    public int role;
    public int state;

    /// <summary>
    /// reports and button_list stay null and the strings stay empty until parsing, so code that
    /// reads an unparsed reply must expect null arrays.
    /// </summary>
    public AllianceReportListResponse()
    {
        this.alliance_id = 0;
        this.breakaway_msg = string.Empty;
        this.button_list = null;
        this.cur_page = 0;
        this.flg_recruit = 0;
        this.max_page = 0;
        this.member_num = 0;
        this.name = string.Empty;
        this.reports = null;
        this.role = 0;
        this.state = 0;
        base.__type = "AllianceReportList";
    }

    /// <summary>
    /// A throw from the helper is caught per MoveNext and stored with SetException, and the loop
    /// then ends without rethrowing. The yield sits outside the try because C# allows no yield
    /// return in a try that has a catch. Callers receive the helper enumerator itself on each step.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AllianceReportListResponse(dictionary, this);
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

/*
 * Holds the AllianceReceiveReqList reply and fills itself from an already decoded dictionary by
 * stepping the enumerator that ServerResponseParseHelper returns for this type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceReceiveReqListResponse : ServerWebResponse
{
    public int alliance_id;
    public string breakaway_msg;
    public SSvButton[] button_list;
    public int cur_page;
    public int flg_recruit;
    public int max_page;
    public int member_num;
    public string name;
    public SSvAllianceRecRequest[] req_receive_list;
    public int role;
    public int state;

    /// <summary>
    /// The button and request arrays start null and the strings start empty, so a reply that was
    /// never parsed shows null lists, not empty ones; __type tags the object with its call name.
    /// </summary>
    public AllianceReceiveReqListResponse()
    {
        this.alliance_id = 0;
        this.breakaway_msg = string.Empty;
        this.button_list = null;
        this.cur_page = 0;
        this.flg_recruit = 0;
        this.max_page = 0;
        this.member_num = 0;
        this.name = string.Empty;
        this.req_receive_list = null;
        this.role = 0;
        this.state = 0;
        base.__type = "AllianceReceiveReqList";
    }

    /// <summary>
    /// Each MoveNext of the helper runs in its own try, so a parse failure is stored through
    /// SetException and ends the loop instead of escaping. The yield sits outside that try because
    /// C# rejects yield return inside a try block that has a catch clause. What is yielded is the
    /// helper's enumerator itself, not its Current value.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AllianceReceiveReqListResponse(dictionary, this);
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

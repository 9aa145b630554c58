/*
 * Holds one page of sent alliance requests plus the alliance header fields, and populates itself
 * by stepping ServerResponseParseHelper's enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceSendReqListResponse : ServerWebResponse
{
    public int alliance_id;
    public string breakaway_msg;
    public SSvButton[] button_list;
    public int cur_page;
    public int flg_recruit;
    public int max_page;
    public int member_num;
    public string name;
    public SSvAllianceSendRequest[] req_send_list;
    public int role;
    public int state;

    /// <summary>
    /// req_send_list and button_list start null and the strings start empty, so an unparsed or
    /// failed reply yields null lists; __type names the call.
    /// </summary>
    public AllianceSendReqListResponse()
    {
        this.alliance_id = 0;
        this.breakaway_msg = string.Empty;
        this.button_list = null;
        this.cur_page = 0;
        this.flg_recruit = 0;
        this.max_page = 0;
        this.member_num = 0;
        this.name = string.Empty;
        this.req_send_list = null;
        this.role = 0;
        this.state = 0;
        base.__type = "AllianceSendReqList";
    }

    /// <summary>
    /// Each helper step is wrapped alone in try so a failure goes to SetException and stops the
    /// loop without rethrowing. The yield is kept outside because C# rejects yield return inside a
    /// try with a catch clause. The yielded object is the helper enumerator itself.
    /// </summary>
    public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
    {
        IEnumerator parser = ServerResponseParseHelper.ParseClass_AllianceSendReqListResponse(dictionary, this);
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

/*
 * Holds the reply to a commander unlock: owned items, the unlocked commander ids and news. Arrays
 * start null and news as a fresh instance. ParseResponse fills them through the shared helper.
 */
using System;
using System.Collections.Generic;


public class TownCommanderUnlockResponse : ServerWebResponse
{
    public SSvItem[] possess_items;
    public Int32[] unlock_commander;
    public SSvNewsIcon news;

    public TownCommanderUnlockResponse()
        : base()
    {
        possess_items = null;
        unlock_commander = null;
        news = new SSvNewsIcon();

        __type = "TownCommanderUnlock";
    }


    /// <summary>
    /// Steps the helper per yield; on an exception it calls SetException and finishes.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TownCommanderUnlockResponse(dictionary, this);

        for (; ; )
        {
            try
            {
                if (!en.MoveNext())
                {
                    break;
                }
            }
            catch (Exception e)
            {
                SetException(e);
                break;
            }
            yield return en;
        }
    }
}

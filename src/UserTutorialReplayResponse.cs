/*
 * Receives the UserTutorialReplay reply: a skit, tutorial_skit records, battle schedule and
 * prologue data. tutorial_skit starts null and the others start as empty instances until the parse
 * helper fills them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class UserTutorialReplayResponse : ServerWebResponse{
	public SSvSkit	skit;
	public SSvSkitTable[] tutorial_skit;
	public SSvWarInfo	battle_sche_info;
	public SSvPrologueSkit	prologue;

	public UserTutorialReplayResponse() {
		skit = new SSvSkit();
		tutorial_skit = null;
		battle_sche_info = new SSvWarInfo();
		prologue = new SSvPrologueSkit();
		__type = "UserTutorialReplay";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_UserTutorialReplayResponse(dictionary, this);
		while(true)
		{
			// Only MoveNext runs in the try, as C# requires. A failure is kept through
			// SetException and parsing stops without throwing.
			try
			{
				if(!enu.MoveNext())
				{
					break;
				}
			}
			catch(System.Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return enu;
		}
	}
}

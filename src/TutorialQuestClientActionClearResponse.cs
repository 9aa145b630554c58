/*
 * Holds a reply listing quests, a skit and client-action ids. ParseResponse steps the generated
 * parser and records any exception through SetException, because C# does not allow yielding inside
 * a try with a catch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialQuestClientActionClearResponse : ServerWebResponse{
	public SSvQuest[] quest;
	public SSvSkit skit;
	public int[] quest_client_action;
	/// <summary>
	/// quest and quest_client_action start null while skit is pre-created, so only the arrays need
	/// null checks.
	/// </summary>
	public TutorialQuestClientActionClearResponse()
	{
		quest = null;
		skit = new SSvSkit();
		quest_client_action = null;
		__type = "TutorialQuestClientActionClear";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_TutorialQuestClientActionClearResponse( dictionary, this);
		while( true ) {
			try {
				if(false == enumerator.MoveNext()) break;
			} catch(System.Exception ex) {
				SetException(ex);
				yield break;
			}
			yield return enumerator;
		}
	}
}

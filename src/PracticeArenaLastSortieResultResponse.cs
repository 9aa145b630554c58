/*
 * Receives the last practice arena sortie result: ids, the result title and message, a name,
 * energy and reports. It fills itself from the decoded dictionary through the generated helper,
 * stepping it as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class PracticeArenaLastSortieResultResponse : ServerWebResponse
{
	public int practice_id;
	public string result_msg;
	public string result_title;
	public int chara_id;
	public string name;
	public SSvEventArenaListEnergy energy;
	public SSvPracticeArenaLastSortieResultReport[] report;

	public PracticeArenaLastSortieResultResponse()
	{
		practice_id = 0;
		result_msg = string.Empty;
		result_title = string.Empty;
		chara_id = 0;
		name = string.Empty;
		// Reuses the event arena energy type and is created here, while report stays null until it
		// is parsed.
		energy = new SSvEventArenaListEnergy();
		report = null;
		__type = "PracticeArenaLastSortieResult";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_PracticeArenaLastSortieResultResponse(dictionary, this);
		do
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				Exception exception = ex;
				SetException(exception);
				break;
			}
			yield return en;
		}
		while (true);
	}
}

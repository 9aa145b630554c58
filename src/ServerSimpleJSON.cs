/*
 * Runs the ServerSimpleJSONAsync parser to the end within one call and hands back its result, so
 * callers get the same grammar without stepping the parse across frames.
 */
using System.Collections;
using System.Collections.Generic;

/**
 * JSON解析(同期版)
 * 
 * ServerSimpleJSONAsync と同じ文法で、その場で最後まで解析します。
 * 
 */
public class ServerSimpleJSON
{
	private ServerSimpleJSONAsync oParser;

	public ServerSimpleJSON(string stJSONString, bool boolAllString)
	{
		this.oParser = new ServerSimpleJSONAsync(stJSONString, boolAllString);
	}

	/// <summary>
	/// 解析して結果を返す。書式の誤りは例外(JSONFormatException など)として投げる。
	/// </summary>
	public Dictionary<string, object> parse()
	{
		IEnumerator en = this.oParser.parseAsync();
		while (en.MoveNext()) {}

		if (this.oParser.Exception != null)
		{
			throw this.oParser.Exception;
		}
		return this.oParser.ResultDictionary;
	}
}

using System;

/// <summary>
/// Thrown by the JSON parsers (ServerSimpleJSONAsync, ServerSimpleJSON) when the text is not the
/// JSON they expect. ErrorCode names the check that failed and goes into the error number shown by
/// NetworkExceptionDialog; Index is the position in the text.
/// </summary>
public class JSONFormatException : Exception
{
	private int m_ErrorCode;
	private int m_Index;

	public JSONFormatException(int code, int index, string msg) : base(msg)
	{
		m_ErrorCode = code;
		m_Index = index;
	}

	public int ErrorCode
	{
		get { return m_ErrorCode; }
	}

	public int Index
	{
		get { return m_Index; }
	}
}

using System;

/// <summary>
/// Thrown by the JSON parsers (ServerSimpleJSONAsync, ServerSimpleJSON) when the text is not the
/// JSON they expect. ErrorCode names the check that failed and goes into the error number shown by
/// NetworkExceptionDialog.
/// </summary>
public class JSONFormatException : Exception
{
	private int m_ErrorCode;

	public JSONFormatException(int code, int index, string msg) : base(msg)
	{
		m_ErrorCode = code;
	}

	public int ErrorCode
	{
		get { return m_ErrorCode; }
	}
}

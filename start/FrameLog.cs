using System.Text;
using UnityEngine;

/// <summary>
/// Standard output of the start: each line the game logs begins with the frame it was written in.
/// </summary>
public class FrameLog : System.IO.TextWriter
{
	private readonly System.IO.TextWriter m_Out;
	private bool m_LineStart = true;

	public FrameLog(System.IO.TextWriter output)
	{
		m_Out = output;
	}

	public override Encoding Encoding { get { return m_Out.Encoding; } }

	public override void Write(char value)
	{
		if (m_LineStart) {
			m_Out.Write("[frame " + Time.frameCount + "] ");
		}
		m_Out.Write(value);
		m_LineStart = value == '\n';
	}

	public override void Flush()
	{
		m_Out.Flush();
	}
}

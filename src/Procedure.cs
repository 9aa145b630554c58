using System;

/// <summary>
/// Per-frame state machine. Func holds the current step; Execute, called from the owner's Update
/// (or OnGUI), runs that step once. A step moves on by setting Func, and the new step runs on
/// the next Execute. FuncExec sets the step and runs it at once. A null Func does nothing.
/// </summary>
public class Procedure
{
	/// <summary>
	/// 現在の処理.
	/// </summary>
	private Action m_Func;

	public Procedure()
	{
	}

	public Procedure(Action func)
	{
		m_Func = func;
	}

	/// <summary>
	/// 処理の設定・取得. Setting it takes effect on the next Execute.
	/// </summary>
	public Action Func
	{
		get { return m_Func; }
		set { m_Func = value; }
	}

	/// <summary>
	/// 処理を設定して即実行.
	/// </summary>
	public Action FuncExec
	{
		set
		{
			m_Func = value;
			Execute();
		}
	}

	/// <summary>
	/// 現在の処理を一回実行.
	/// </summary>
	public void Execute()
	{
		if (m_Func != null)
		{
			m_Func();
		}
	}
}

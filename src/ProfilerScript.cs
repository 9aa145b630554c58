/*
 * Keeps a fixed pool of four lazily created timer instances, selected by index. Start records the
 * begin time. Each Print measures the lap since the previous Start or Print, measures the total
 * since Start, and counts calls.
 */
using UnityEngine;

public class ProfilerScript
{
	string m_cName;
	int m_iCnt;

	double m_timeStart;
	double m_timeNow;

    static int c_iMax = 4;
	static ProfilerScript[] s_cInst;

	public static void CreateInstance()
	{
		if(s_cInst == null)
        {
            s_cInst = new ProfilerScript[c_iMax];
            for (int i = 0; i < c_iMax; ++i)
            {
                s_cInst[i] = new ProfilerScript();
            }
		}
	}
	
	public static void DestroyInstance()
    {
        // This throws NullReferenceException if the pool has not been created or has already been
        // destroyed.
        for (int i = 0; i < c_iMax; ++i)
        {
            s_cInst[i] = null;
        }
		s_cInst = null;
	}

	public static ProfilerScript GetInstance(int idx)
	{
		if(s_cInst == null)
		{
			CreateInstance();
		}

		// An index outside 0 to 3 throws IndexOutOfRangeException.
		return s_cInst[idx];
	}

	public void Start(string name)
	{
		m_iCnt = 0;
		m_cName = name;
		m_timeStart = m_timeNow = Time.realtimeSinceStartup;
	}

	string MakeTimeString(double now)
	{
		string	retStr = string.Empty;

		if (now >= 60)				retStr += string.Format("{0} minutes ", (int)(now) / 60);
		// Whole minutes are split off first. For example, 125.5 becomes "2 minutes 5.50 seconds ".
		now %= 60;
		if (now >= 0)				retStr += string.Format("{0,0:f2} seconds ", now);

		return retStr;
	}

	public void Print()
	{
		string	now = MakeTimeString(Time.realtimeSinceStartup - m_timeNow);
		// Resets the lap point, so the next Print measures only from here.
		m_timeNow = Time.realtimeSinceStartup;

		string	total = MakeTimeString(Time.realtimeSinceStartup - m_timeStart);

		m_iCnt++;
	}
}

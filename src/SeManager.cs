using UnityEngine;

/// <summary>
/// SEマネージャ.
/// </summary>
public class SeManager
{
	/// <summary>
	/// SE同時再生チャンネル数.
	/// </summary>
	public const int MAX_SE_CHANNEL = 8;

	// SE番号 (the cue ids PlaySE takes; see SeDef). A name with a counterpart in SeDef takes its id;
	// the cues SeDef does not list are numbered in the order of their names after SeDef.SE_CUENUM.
	public static class Cue {
		public const int SE_7101 = SeDef.SE_CUENUM;
		public const int SE_7130 = SeDef.SE_CUENUM + 1;
	}
	public static class COLONY_SE {
		public const int COLO_SE031_TERRITORY_AREA = SeDef.SE_CUENUM;
		public const int COLO_SE038_SELECT_BUILDING = SeDef.SE_CUENUM + 1;
		public const int COLO_SE039_HARVESTING = SeDef.SE_FRM_HARVEST;
		public const int COLO_SE042_UI_DECISION_02 = SeDef.SE_CUENUM + 2;
		public const int COLO_SE092_INVENTORY = SeDef.SE_CUENUM + 3;
	}
	public static class SE_ID {
		public const int CURSOR = SeDef.SE_CUENUM;
		public const int SE011 = SeDef.SE_CUENUM + 1;
		public const int SE023 = SeDef.SE_CUENUM + 2;
	}
	public static class SE {
		public const int CMN_BACK_BUTTON = SeDef.SE_CMN_CANCEL;
		public const int OPEN_TAPMENU = SeDef.SE_CMN_OPEN;
	}
	public static class eSeName {
		public const int Clear = SeDef.SE_CUENUM;
		public const int cheer = SeDef.SE_CUENUM + 1;
	}
	public static class ID {
		public const int SYS_OFF = SeDef.SE_CUENUM;
	}

	private static CriAtomSource[] m_AtomSourceList;
	private static int m_curAtomSource;
	private static bool m_initialized = false;

	/// <summary>
	/// SEを再生する.
	/// </summary>
	/// <returns>再生したチャンネル番号.再生できなければ-1.</returns>
	/// <param name="se_index">SE番号.</param>
	public static int PlaySE(int se_index)
	{
		return _PlaySE(se_index);
	}
	/// <summary>
	/// 全SEを停止する.
	/// </summary>
	public static void StopSE()
	{
		_StopSE();
	}
	/// <summary>
	/// 初期化.
	/// </summary>
	public static void Initialize()
	{
		CriAtomWrapper.LoadSE("SE");

		m_AtomSourceList = new CriAtomSource[MAX_SE_CHANNEL];
		for(int i = 0; i < MAX_SE_CHANNEL; i++) {
			// Names run SE_00 to SE_07 under the "cri" child of StaticManager.
			GameObject obj = new GameObject(string.Format("SE_{0:D2}", i));
			obj.transform.parent = SingletonBase<StaticManager>.Instance.transform.FindChild("cri");
			CriAtomSource source = obj.AddComponent<CriAtomSource>();
			source.cueSheet = "SECueSheet";
			m_AtomSourceList[i] = source;
		}
		m_initialized = true;
	}

	/// <summary>
	/// Channels are used in round robin, so a ninth sound cuts off the oldest channel, whether it
	/// is still playing or not. A negative index or an uninitialized pool returns -1.
	/// </summary>
	private static int _PlaySE(int se_index)
	{
		if(m_initialized == false) return -1;
		if(se_index < 0) return -1;

		int channel = m_curAtomSource;
		CriAtomSource source = m_AtomSourceList[channel];
		source.Play(se_index);

		// 次のチャンネルへ.
		m_curAtomSource++;
		if(m_curAtomSource >= m_AtomSourceList.Length) {
			m_curAtomSource = 0;
		}
		return channel;
	}
	private static void _StopSE()
	{
		if(m_initialized == false) return;

		foreach(CriAtomSource source in m_AtomSourceList) {
			source.Stop();
		}
	}
};

/*
 * Plays a sound effect when an animation event calls OnAction; Awake fixes the sound id from the
 * serialized effect choice, and an unmatched choice leaves -1 and plays nothing.
 */
using UnityEngine;

public class BattleSceneAnimationEventSe : MonoBehaviour {
    public enum EffectId
    {
        FunnelC,
        FunnelCommon
    }

    [SerializeField]
    private EffectId m_EffectId;

	private int m_SeId = -1;

	private void Awake()
	{
		switch(m_EffectId)
		{
		case EffectId.FunnelC:
			m_SeId = 60;
			break;
		case EffectId.FunnelCommon:
			m_SeId = 59;
			break;
		}
	}

	public void OnAction()
	{
		if(m_SeId != -1)
		{
			SeManager.PlaySE(m_SeId);
		}
	}
}

/*
 * Lets a looping particle effect be stopped and optionally destroy its own GameObject once every
 * child particle system has finished.
 */
using UnityEngine;
using System;

public class BattleSceneEffectLoopParticle : MonoBehaviour
{
	private ParticleSystem[] m_ParticleSystemArray;
	private bool m_Suicide = false;

	void Start()
	{
		// Until Start has run the array is null, and every method here then does nothing or
		// returns false.
		m_ParticleSystemArray = GetComponentsInChildren<ParticleSystem>();
	}

	void Update()
	{
		if (m_ParticleSystemArray == null) return;
		if (m_Suicide)
		{
			if (!IsAlive())
			{
				Destroy(gameObject);
			}
		}
	}
	
	public void StopEmission(bool suicide)
	{
		if (m_ParticleSystemArray == null) return;
		// Stops each system and its children, so existing particles play out while no new ones are
		// emitted.
		Array.ForEach(m_ParticleSystemArray, t => t.Stop(true));
		m_Suicide = suicide;
	}
	
	public bool IsAlive()
	{
		if (m_ParticleSystemArray == null) return false;
		foreach (ParticleSystem particleSystem in m_ParticleSystemArray)
		{
			if (particleSystem.IsAlive())
			{
				return true;
			}
		}
		return false;
	}
}

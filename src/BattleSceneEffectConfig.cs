/*
 * Spawns an effect prefab under this object and adjusts it according to inspector settings. Awake
 * applies the transform settings and makes the first spawn; Update can repeat spawning at a fixed
 * interval with random offsets, and when AnimationEnd.Hide is set it destroys spawns whose
 * Animation has stopped. Each spawn can have its particle start rotation and loop flag overridden.
 * SetCheckDestroyAction registers a callback that a spawn's animation event delegate invokes; it
 * is wired to the newest spawn when set, and again to each later generated spawn.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class BattleSceneEffectConfig : MonoBehaviour
{
	[Serializable]
	public class Generation
	{
		/// <summary>
		/// When set, Number is the total number of spawns including the one from Awake, spaced
		/// Interval seconds apart, each moved by up to RandomRange on local X and Y.
		/// </summary>
		public bool Active;
		public int Number;
		public float Interval;
		public float RandomRange;
	}
	
	[Serializable]
	public class StartRotation
	{
		public bool Active;
		public float Value;
		public string[] ParticleSystemNameArray;
	}
	
	[Serializable]
	public class Loop
	{
		public bool Active;
		public bool Value;
		public string[] ParticleSystemNameArray;
	}
	
	[Serializable]
	public class AnimationEnd
	{
		public bool Active;
		public bool Hide;
	}

	[Serializable]
	public class AnimationEvent
	{
		public bool Active;
		public string Name;
	}

	[Serializable]
	public class Transform
	{
		public bool Active;
		public Vector3 EulerAngles;
		public Vector3 Scaling;
	}

	public string m_EffectName;
	public Generation m_Generation;
	public StartRotation m_ParticleStartRotation;
	public Loop m_ParticleLoop;
	public AnimationEnd m_AnimationEnd;
	public AnimationEvent m_AnimationEvent;
	public Transform m_Transform;

	private float m_Time = 0.0f;
	private int m_Count = 0;
	private GameObject m_LastCreatedGameObject = null;
	private Animation m_LastCreatedAnimation = null;
	private Action<GameObject> m_CheckDestroyAction = null;
	private List<Animation> m_CreatedAnimationList = new List<Animation>();
	
	void Awake()
	{
		// When Active, rotation and scale are always applied; otherwise they are applied only
		// while the transform still has identity rotation or unit scale, so values already placed
		// on the object are kept.
		if (m_Transform.Active)
		{
			transform.Rotate(m_Transform.EulerAngles);
			transform.localScale = m_Transform.Scaling;
			create();
		}
		else
		{
			if (transform.localRotation == Quaternion.identity)
			{
				transform.Rotate(m_Transform.EulerAngles);
			}
			if (transform.localScale == Vector3.one)
			{
				transform.localScale = m_Transform.Scaling;
			}
			create();
		}
	}
	
	void Update()
	{
		if (m_Generation.Active)
		{
			m_Time += Time.deltaTime;
			// The timer is reset to zero rather than reduced by Interval, so any overshoot within
			// a frame is dropped.
			if (m_Time >= m_Generation.Interval)
			{
				m_Time = 0.0f;
				++m_Count;
				// Awake's spawn counts as the first: with Number 3 and Interval 0.5, spawns happen
				// at start, 0.5 s and 1.0 s, and at 1.5 s m_Count reaches 3 and spawning stops.
				if (m_Count < m_Generation.Number)
				{
					create();
					if (m_LastCreatedGameObject != null)
					{
						float range = m_Generation.RandomRange;
						float offsetX = UnityEngine.Random.Range(-range, range);
						float offsetY = UnityEngine.Random.Range(-range, range);
						// Translate works in local space, so the jitter follows this object's
						// rotation.
						m_LastCreatedGameObject.transform.Translate(offsetX, offsetY, 0.0f);
						setAnimationEndTime();
					}
				}
			}
		}

		if (m_AnimationEnd.Active)
		{
			if (m_AnimationEnd.Hide)
			{
				// Backwards so RemoveAt does not skip entries; entries whose objects were already
				// destroyed elsewhere compare equal to null and are only dropped.
				for (int i = m_CreatedAnimationList.Count - 1; i >= 0; --i)
				{
					Animation createdAnimation = m_CreatedAnimationList[i];
					if (createdAnimation == null)
					{
						m_CreatedAnimationList.RemoveAt(i);
						continue;
					}
					if (!createdAnimation.isPlaying)
					{
						GameObject animationObject = createdAnimation.gameObject;
						// Destroy takes effect at the end of the frame, so detaching first removes
						// the object from this hierarchy immediately.
						animationObject.transform.parent = null;
						Destroy(animationObject);
						m_CreatedAnimationList.RemoveAt(i);
						// Clears the newest-spawn references so later calls do not use a destroyed
						// object.
						if (m_LastCreatedGameObject == animationObject) m_LastCreatedGameObject = null;
						if (m_LastCreatedAnimation == createdAnimation) m_LastCreatedAnimation = null;
					}
				}
			}
		}
	}
	
	public void SetCheckDestroyAction(Action<GameObject> checkDestroyAction)
	{
		m_CheckDestroyAction = checkDestroyAction;

		// Only wires the current newest spawn; spawns made later by Update are wired when they are
		// created.
		setAnimationEndTime();
	}
	
	private void create()
	{
		// With no effect name nothing is spawned, and the particle and event steps are skipped
		// too.
		if (string.IsNullOrEmpty(m_EffectName)) return;
		m_LastCreatedGameObject = (GameObject)SystemFunction.Instantiate(
			string.Format("Assets/Resources/Prefabs/BattleScene/Effects/{0}.prefab", m_EffectName), transform);
		m_LastCreatedAnimation = m_LastCreatedGameObject.GetComponent<Animation>();
		// Only spawns that carry an Animation are tracked for hiding when finished.
		if (m_LastCreatedAnimation != null) m_CreatedAnimationList.Add(m_LastCreatedAnimation);

		if (m_ParticleStartRotation.Active)
		{
			ParticleSystem[] particleSystemArray = getParticleSystemArray(m_ParticleStartRotation.ParticleSystemNameArray);
			if (particleSystemArray != null)
			{
				foreach (ParticleSystem particleSystem in particleSystemArray)
				{
					if (particleSystem != null)
					{
						// Converts to degrees, adds the offset and wraps, e.g. 90 degrees plus
						// Value 300 gives 390 % 360 = 30 degrees, then converts back to radians.
						float angle = ((particleSystem.startRotation * Mathf.Rad2Deg) + m_ParticleStartRotation.Value) % 360.0f;
						particleSystem.startRotation = angle * Mathf.Deg2Rad;
					}
				}
			}
		}
		
		if (m_ParticleLoop.Active)
		{
			ParticleSystem[] particleSystemArray = getParticleSystemArray(m_ParticleLoop.ParticleSystemNameArray);
			if (particleSystemArray != null)
			{
				foreach (ParticleSystem particleSystem in particleSystemArray)
				{
					if (particleSystem != null)
					{
						particleSystem.loop = m_ParticleLoop.Value;
					}
				}
			}
		}

		if (m_AnimationEvent.Active)
		{
			if (!string.IsNullOrEmpty(m_AnimationEvent.Name))
			{
				// After this, m_LastCreatedGameObject refers to the event prefab while
				// m_LastCreatedAnimation still belongs to the effect prefab spawned above.
				m_LastCreatedGameObject = (GameObject)SystemFunction.Instantiate(
					string.Format("Assets/Resources/Prefabs/BattleScene/Effects/{0}.prefab", m_AnimationEvent.Name), transform);
			}
		}
	}
	
	private ParticleSystem[] getParticleSystemArray(string[] nameArray)
	{
		// A null or empty name list means every particle system of the newest spawn.
		if (nameArray != null && nameArray.Length > 0)
		{
			List<ParticleSystem> list = new List<ParticleSystem>();
			ParticleSystem[] arr = m_LastCreatedGameObject.GetComponentsInChildren<ParticleSystem>();
			if (arr != null)
			{
				// Each name takes the first child system with exactly that name; names with no
				// match are left out.
				foreach (string name in nameArray)
				{
					ParticleSystem ps = Array.Find(arr, t => t.name == name);
					if (ps != null)
					{
						list.Add(ps);
					}
				}
			}
			return list.ToArray();
		}
		else
		{
			return m_LastCreatedGameObject.GetComponentsInChildren<ParticleSystem>();
		}
	}
	
	private void setAnimationEndTime()
	{
		// Needs a spawn, a callback and an Animation; otherwise nothing is wired.
		if ((m_LastCreatedGameObject != null) && (m_CheckDestroyAction != null) && (m_LastCreatedAnimation != null))
		{
			AnimationState animationState = m_LastCreatedAnimation[m_LastCreatedAnimation.clip.name];
			if (animationState != null)
			{
				BattleSceneAnimationEventDelegate dlgt = m_LastCreatedGameObject.GetComponent<BattleSceneAnimationEventDelegate>();
				if (dlgt != null)
				{
					// Assigning replaces any earlier handler on that delegate; the callback
					// receives the delegate's own GameObject.
					dlgt.onAction = () =>
					{
						m_CheckDestroyAction(dlgt.gameObject);
					};
				}
			}
		}
	}
}

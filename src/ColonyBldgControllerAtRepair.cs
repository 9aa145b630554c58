/*
 * Plays the model's Animation and a repair effect while PlayerContext.repair has entries, and
 * stops them when it is empty. It refreshes on enable and whenever repairUpdateDelegate fires.
 * Update drops finish times that have passed and stops once none remain.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// コロニー 建造物（修理ドック）コントローラー.
/// </summary>
public class ColonyBldgControllerAtRepair : MonoBehaviour
{
		private Animation 				m_Animation;		//アニメーションコンポーネント参照
		private GameObject 				m_EffectObject;

		List<long>						m_RestTimeList = new List<long>();
	
		void Awake()
		{
			m_Animation = GetComponent<Animation>();
		}
	
		void Start()
		{
		
		}
	
		void Update()
		{
			if(m_RestTimeList.Count <= 0)
			{
				return;
			}
			// Iterates backwards, so RemoveAt does not skip the entry that slides into the removed
			// index.
			for(int i = m_RestTimeList.Count-1; i>=0; i--)
			{
				long restTime = m_RestTimeList[i] - StaticManager.CurrentTime;
				if(restTime <= 0)
				{
					m_RestTimeList.RemoveAt(i);
				}
			}
			
			if(m_RestTimeList.Count <= 0)
			{
				Stop();
			}
		}
		
		//破棄された時
		void OnDestroy()
		{

			m_RestTimeList.Clear();
			m_RestTimeList = null;
			
			m_Animation = null;

			if(m_EffectObject != null)
			{
				Destroy(m_EffectObject);
				m_EffectObject = null;
			}
		}
	
		void OnEnable()
		{
			PlayerContext.repairUpdateDelegate 	+= UpdateRepair;

			UpdateRepair();
		}

		void OnDisable()
		{
			PlayerContext.repairUpdateDelegate 	-= UpdateRepair;
		}
	
	
		//アニメーション再生
		private void Play()
		{
			m_Animation.Play();

			if(m_EffectObject == null)
			{
				m_EffectObject = SystemFunction.Instantiate( ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_repair_1004.prefab", transform );
			}

			// Stores each repair's tm as a finish time; UpdateRepair clears the list first, so
			// entries are not duplicated.
			foreach(var repair in PlayerContext.repair)
			{
				m_RestTimeList.Add(repair.tm);
			}
		}

		//アニメーション停止
		private void Stop()
		{
			m_Animation.Stop();

			if(m_EffectObject != null)
			{
				Destroy(m_EffectObject);
				m_EffectObject = null;
			}
		}

		//修理情報更新
		private void UpdateRepair()
		{
			// An empty or null repair list stops the animation and effect at once.
			m_RestTimeList.Clear();

			if(PlayerContext.repair != null && PlayerContext.repair.Length > 0)
			{
				Play();
			}
			else
			{
				Stop();
			}
		}
}

// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): the base of the game's scripts. The
// stand-in frame loop (Engine) calls Awake, OnEnable, Start, Update, LateUpdate, OnDisable and
// OnDestroy by name, and runs the coroutines and Invoke calls started here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;
		internal bool m_startQueued;
		internal bool m_onEnableCalled;
		internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();
		internal readonly List<Engine.InvokeEntry> m_invokes = new List<Engine.InvokeEntry>();

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, methodName, null, false);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Engine.StartCoroutine(this, methodName, value, true);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_coroutines.ToArray())
			{
				if (c.m_methodName == methodName) Engine.StopCoroutine(c);
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_coroutines.ToArray()) Engine.StopCoroutine(c);
		}

		// ---- Invoke ----

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time, -1f);
		}

		public void CancelInvoke()
		{
			m_invokes.Clear();
		}
	}
}

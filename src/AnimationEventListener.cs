/*
 * Relays Animation events on this object to C# delegates. Unity delivers an event whose function
 * name matches one of the OnTrigger methods by message, and that method passes the Animation
 * component and the event's argument to the matching delegate if one is assigned. RequireComponent
 * keeps an Animation on the object, which Awake caches.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Animation))]
public class AnimationEventListener : MonoBehaviour
{
	/// <summary>コールバックするためのデリゲート.</summary>
	public delegate void VoidDelegate(Animation anim);
	public delegate void BoolDelegate(Animation anim, bool val);
	public delegate void IntDelegate(Animation anim, int val);
	public delegate void FloatDelegate(Animation anim, float val);
	public delegate void StringDelegate(Animation anim, string val);
	public delegate void ObjectDelegate(Animation anim, UnityEngine.Object val);
	/// <summary>void型.</summary>
	public VoidDelegate onTriggerVoid;
	/// <summary>bool型.</summary>
	public BoolDelegate onTriggerBool;
	/// <summary>int型.</summary>
	public IntDelegate onTriggerInt;
	/// <summary>float型.</summary>
	public FloatDelegate onTriggerFloat;
	/// <summary>string型.</summary>
	public StringDelegate onTriggerString;
	/// <summary>Object型.</summary>
	public ObjectDelegate onTriggerObject;

	/// <summary>
	/// Cached in Awake and handed to every delegate, so a listener can tell which Animation sent
	/// the event.
	/// </summary>
	Animation anim;
	
	// Use this for initialization
	void Awake()
	{
		anim = GetComponent<Animation>();
	}

	/// <summary>void型トリガ.</summary>
	void OnTriggerVoid()
	{
		// Unassigned delegates are skipped, so an event with no listener is silently dropped.
		if (onTriggerVoid != null) onTriggerVoid(anim);
	}
	/// <summary>bool型トリガ.</summary>
	void OnTriggerBool(bool val)
	{
		if (onTriggerBool != null) onTriggerBool(anim, val);
	}
	/// <summary>int型トリガ.</summary>
	void OnTriggerInt(int val)
	{
		if (onTriggerInt != null) onTriggerInt(anim, val);
	}
	/// <summary>float型トリガ.</summary>
	void OnTriggerFloat(float val)
	{
		if (onTriggerFloat != null) onTriggerFloat(anim, val);
	}
	/// <summary>string型トリガ.</summary>
	void OnTriggerString(string val)
	{
		if (onTriggerString != null) onTriggerString(anim, val);
	}
	/// <summary>Object型トリガ.</summary>
	void OnTriggerObject(UnityEngine.Object val)
	{
		if (onTriggerObject != null) onTriggerObject(anim, val);
	}
}

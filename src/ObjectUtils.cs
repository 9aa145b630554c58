/*
 * Helpers that create GameObjects or prefab copies and attach them under a parent, plus a
 * value-based comparison of two dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ObjectUtils
{
	/// <summary>
	/// GameObject„ÇíÁîüÊàê
	/// </summary>
	public static GameObject Instantiate(Transform parent, string name = null)
	{
		GameObject go	= new GameObject();
		SetChild(go, parent, name);
		return go;
	}

	/// <summary>
	/// Object„Çí„É™„ÇΩ„Éº„Çπ‰ªò„ÅçÁîüÊàê
	/// </summary>
	public static T Instantiate<T>(string path, Transform parent, string name = null) where T : Component
	{
		// The prefab is loaded through ResourceLoader and must carry a T component.
		GameObject prefabGo = ResourceLoader.Load(path) as GameObject;
		return Instantiate<T>(prefabGo.GetComponent<T>(), parent, name);
	}
	
	/// <summary>
	/// Object„ÇíÁîüÊàê
	/// </summary>
	public static T Instantiate<T>(T prefab, Transform parent, string name = null) where T : Component
	{	      
		// A null prefab returns null without creating anything.
		T go = prefab != null ? Object.Instantiate(prefab) as T : null;
		if(go != null) {
			SetChild(go.gameObject, parent, name);
		}
		
		return go;
	}

	/// <summary>
	/// GameObject„ÅÆÂ≠êÁ¥öÂåñ
	/// </summary>
	public static void SetChild(GameObject go, Transform parent, string name = null)
	{
		// Saves the local position and scale before reparenting and restores them afterward, so
		// the object keeps its local layout under the new parent; rotation is not restored. The
		// object then takes the parent's layer.
		Transform tf	= go.transform;
		Vector3   pos	= tf.localPosition;
		Vector3   scale	= tf.localScale;
		tf.parent		= parent;
		tf.localPosition= pos;
		tf.localScale	= scale;
		
		if(string.IsNullOrEmpty(name) == false) {
			go.name		= name;
		}
		
		NGUITools.SetLayer(go, parent.gameObject.layer);
	}

	/// <summary>
	/// ËæûÊõ∏„ÅåÁ≠â„Åó„ÅÑ„ÅãÂà§ÂÆö
	/// </summary>
	public static bool IsEqualDictionary<TKey,TValue>( Dictionary<TKey,TValue> a, Dictionary<TKey,TValue> b )
	{
		// Two dictionaries are equal when they are the same reference. Otherwise both must be
		// non-null and have the same count, and each key of b must map in a to a value equal under
		// the default comparer.
		if( a == b ) {
			return true;
		} else {
			if( a == null || b == null ) {
				return false;
			}
			if( a.Count != b.Count ) {
				return false;
			}
			
			TValue	bValue;
			foreach( var data in b ) {
				if( a.TryGetValue( data.Key, out bValue ) == false ) {
					return false;
				} else {
					if( EqualityComparer<TValue>.Default.Equals( bValue, data.Value ) == false ) {
						return false;
					}
				}
			}
		}
		
		return true;
	}
}

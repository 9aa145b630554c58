/*
 * Relays an animation event to the onAction callback, if one is set.
 */
using System;
using UnityEngine;

public class BattleSceneAnimationEventDelegate : MonoBehaviour
{

	public Action onAction { get; set;}
	
	public void OnAction()
	{
		if(onAction != null)
		{
			onAction();
		}
	}
}

/*
 * Opens the gacha play screen in its own UI group and plays draw effects on it. Open builds the
 * screen inside the "gacha_play" group, and Close clears that same group. Each Play creates a
 * fresh effects object under the container, wires the skip button and hands onFinished to the
 * effects.
 */
using UnityEngine;
using System;

public class GachaPlayBase : MonoBehaviour
{
	/*--------------------------------
	 * public
	 --------------------------------*/
	public static readonly string groupName = "gacha_play";

	public static GachaPlayBase Open()
	{
		GachaPlayBase result = null;

		// Building the root between BeginGroup and EndGroup ties it to groupName, which is the
		// name Close later clears.
		UIManager.BeginGroup(GachaPlayBase.groupName);

		GameObject obj = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Gacha/gacha_play_base.prefab");
		result = obj.GetComponent<GachaPlayBase>();

		UIManager.EndGroup();

		return result;
	}

	/// <summary>
	/// ガチャ演出再生
	/// </summary>
	public void Play(string path, int rarity, int level, int cost, bool newGet, int type, Action onFinished = null)
	{
		string prefabPath = "Assets/Resources/Prefabs/Gacha/gacha_play.prefab";
		GachaPlayEffectsNew effects = SystemFunction.Instantiate(prefabPath, container).GetComponent<GachaPlayEffectsNew>();

		// The skip handler ignores taps until 100 milliseconds of Time.time have passed since Play
		// began.
		float touchTime = Time.time;
		this.skipEvent.onClick = (_) => {
			// イベント呼ばれすぎ対策
			if(touchTime + 0.1f < Time.time){
				// Clearing the handler first means that once the first accepted tap stops the
				// effect, later taps do nothing.
				this.skipEvent.onClick = null;
				effects.Stop();
			}
		};

		effects.onFinished = onFinished;
		effects.Play(path, rarity, level, cost, newGet, type);
	}

	public void Play(int cardNum, GachaPlayEffectsNew.CardInfo[] cardInfo, Action onFinished = null)
	{
		string prefabPath = "Assets/Resources/Prefabs/Gacha/gacha_play.prefab";
		GachaPlayEffectsNew effects = SystemFunction.Instantiate(prefabPath, container).GetComponent<GachaPlayEffectsNew>();

		// touchTime is taken once, so the delay applies only to taps right after Play starts, not
		// between later taps.
		float touchTime = Time.time;
		int idx = 0;
		this.skipEvent.onClick = (_) => {
			// イベント呼ばれすぎ対策
			if(touchTime + 0.1f < Time.time){
				// idx counts accepted taps. With cardNum 3, taps 1 and 2 call Next and tap 3 stops
				// the effects; with cardNum 1, the first tap stops them.
				idx++;
				if(cardNum > 1 && idx < cardNum)
				{
					effects.Next();
				}
				else
				{
					this.skipEvent.onClick = null;
					effects.Stop();
				}
			}
		};

		effects.onFinished = onFinished;
		effects.PlayMulti(cardNum, cardInfo);
	}

	public void Close()
	{
		UIManager.ClearGroup(GachaPlayBase.groupName);
	}

	/*--------------------------------
	 * private
	 --------------------------------*/
	[SerializeField]
	private UIEventListener skipEvent = null;

	[SerializeField]
	private Transform container = null;
}

/*
 * Lays out reward cards for mobile suits, pilots and supporters, in that order, under this object,
 * and slides each in from the right after a staggered delay. The card count picks the texture
 * size, the card scale and the layout function. The skip click unhooks itself, blocks input, fades
 * everything out and then runs the closed callback through NGUI's finish message.
 */
using UnityEngine;
using System;
using System.Collections;

public class ActionEarnCardListEffect : MonoBehaviour
{
	public Vector3 m_CardSize_01_03;
	public Vector3 m_CardSize_04_05;
	public Vector3 m_CardSize_06_20;
	public int m_DebugCardNum;
	private Action m_ClosedAction;

	private bool m_Finish;
	private bool m_Skip;

	public void Initialize(SSvMobileSuit[] msArray, SSvPilot[] pilotArray, SSvSupporter[] supporterArray, Action closedAction)
	{
		m_ClosedAction = closedAction;

		int num = msArray.Length + pilotArray.Length + supporterArray.Length;

		TextureUtil.Path msPath;
		TextureUtil.Path pilotPath;
		TextureUtil.Path supporterPath;
		string prefix = string.Empty;

		Vector3 size = Vector3.one;
		// The layout lambdas capture the size variable itself, so they use the size assigned later
		// in each branch.
		Func<int, Vector3> _calcPositionFunc = null;
		
		if (num >= 6) {
			Func<int, Vector3> func = new Func<int, Vector3>((int index) => {
				// Cards fill rows of five, centred on column 2, in pairs of rows. Each further
				// block of ten shifts 12 right and 12 down. Index 7 sits in column 0 of the lower
				// row, and index 12 in column 0 of the upper row, offset by 12.
				float offset = (index / (10)) * (12);
				float x = (size.x + 32) * (index % 5 - 2) + offset;
				float y = (size.y + 32) * (((index / 5) % 2) - 0.5f) * -1f - offset;
				return new Vector3(x, y, 0);
			});

			msPath = TextureUtil.Path.CARD_M_MS;
			pilotPath = TextureUtil.Path.CARD_M_PL;
			supporterPath = TextureUtil.Path.CARD_M_SP;
			prefix = "m";
			_calcPositionFunc = func;
			size = m_CardSize_06_20;
		} else {
			Func<int, Vector3> func = new Func<int, Vector3>((int index) => {
				// A single centred row: with three cards, indexes 0, 1 and 2 sit at -(w+16), 0 and
				// +(w+16).
				float x = (size.x + 16) * (index - (num -1) / 2.0f);
				float y = 0;
				return new Vector3(x, y, 0);
			});
			msPath = TextureUtil.Path.CARD_L_MS;
			pilotPath = TextureUtil.Path.CARD_L_PL;
			supporterPath = TextureUtil.Path.CARD_L_SP;
			prefix = "l";
			_calcPositionFunc = func;
			// Four or five cards use the middle size. Zero cards also takes this branch but
			// creates nothing.
			size = (num >= 4) ? m_CardSize_04_05 : m_CardSize_01_03;
		}

		Func<int, int> _getMsCost = new Func<int, int>((int id) => {
			var baseData = DataContext.GetMobileSuitBaseData(id);
			if(baseData != null){
				return baseData.cost;
			}
			// A mobile suit with no base data shows cost 1.
			return 1;
		});

		int count = 0;
		Array.ForEach(msArray, t => {
			// Ids are zero-padded to nine digits, so mid 1234 with prefix m loads
			// ms_m_000001234.png.
			createCard(msPath, string.Format("ms_{0}_{1:000000000}.png", prefix, t.mid), "ms", prefix, count, _calcPositionFunc(count), size, _getMsCost(t.mid), t.lv);
			count++;
		});
		Array.ForEach(pilotArray, t => {
			createCard(pilotPath, string.Format("pl_{0}_{1:000000000}.png", prefix, t.pid), "pl", prefix, count, _calcPositionFunc(count), size, 0, t.lv);
			count++;
		});
		Array.ForEach(supporterArray, t => {
			createCard(supporterPath, string.Format("sp_{0}_{1:000000000}.png", prefix, t.sid), "cp", prefix, count, _calcPositionFunc(count), size, 0, 0);
			count++;
		});
	}

	public void OnClickAnimationSkip(GameObject go)
	{
		Debug.Log("OnClickAnimationSkip:" + go + "  skip:" + m_Skip + "  finish:" + m_Finish);
		var listener = go.GetComponent<UIEventListener> ();
		listener.onClick -= this.OnClickAnimationSkip;
		
		SystemFunction.DisableEvents(gameObject);
		TweenAlpha alpha = TweenAlpha.Begin(gameObject, 1f, 0f);
		alpha.eventReceiver = gameObject;
		alpha.callWhenFinished = "closed";
		m_Finish = true;
		m_Skip = true;
	}

	public void OnCheckPointAnimationEvent () {
		Debug.Log ("__skip:" + m_Skip);
		if (m_Skip) {
			return;
		}
		m_Skip = true;
	}

	void createCard(TextureUtil.Path path, string filename, string typeName, string sizeName, int index, Vector3 position, Vector3 size, int cost, int level){
		var obj = SystemFunction.Instantiate(string.Format("Assets/Resources/Prefabs/ActionUI/Result/panel_earn_card_list_card_{0}_{1}",typeName,sizeName), transform, "listitem_"+index);

		if(obj != null){
			int depthOffset = index * 5; //パーティクル含めてdepthを5階層取る
			float imageResizeRate = 1.0f;

			var texture = obj.GetComponentInChildren<UITexture>();
			if(texture != null){
				// Labels are moved and scaled by the same ratio as the texture so they stay
				// aligned: a prefab texture 200 wide resized to 100 gives 0.5.
				imageResizeRate = size.x / texture.transform.localScale.x;
				texture.transform.localScale = size;
				texture.depth += depthOffset;
				TextureLoader.Set(texture, path, filename);
			}

			var labels = obj.GetComponentsInChildren<UILabel>();
			if(labels != null) {
				foreach(var label in labels){
					label.transform.localPosition *= imageResizeRate;
					label.transform.localScale *= imageResizeRate;
					label.depth += depthOffset;
					switch(label.name) {
					case "txt_cost_value":
						// Pilots and supporters pass cost 0, so their cost label is hidden.
						// Supporters also pass level 0, which hides the level label.
						if(cost > 0) {
							label.text = cost.ToString();
						} else {
							label.gameObject.SetActive(false);
						}
						break;
					case "txt_lv_value":
						if(level > 0) {
							label.text = level.ToString();
						} else {
							label.gameObject.SetActive(false);
						}
						break;
					}
				}
			}

			// Each card starts 1024 units right of its slot and is tweened to the slot position.
			Vector3 showPos = position + new Vector3(1024, 0, 0);
			Vector3 hidePos = position;
			obj.transform.localPosition = showPos;

			var particle = obj.transform.FindChild("particle");
			if(particle != null) {
				var ppos = particle.localPosition;
				// Moves the particle by half the card size in negative x and y.
				ppos.x = -size.x * 0.5f;
				ppos.y = -size.y * 0.5f;
				particle.localPosition = ppos;
			}

			Action<UITweener> _playTween = new Action<UITweener>(t => {
				t.Reset();
				t.enabled = false;
				// Incrementing the captured index gives a delay of 0.2 × (index + 1): card 0 waits
				// 0.2 s and card 4 waits 1.0 s. The tween is reset and disabled so it waits for
				// the coroutine.
				float delay = 0.2f * ++index;
				StartCoroutine(playTweener(delay, t));
			});

			var tweenPos = TweenPosition.Begin(obj, 0.2f, hidePos);
			_playTween(tweenPos);
		}
	}

	IEnumerator playTweener(float seconds, UITweener tweener){
		yield return new WaitForSeconds(seconds);
		tweener.Play(true);
		tweener.animation.Play();
	}

	void closed()
	{
		if (m_ClosedAction != null) {
			m_ClosedAction();
		}
	}
}

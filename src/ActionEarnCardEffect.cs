/*
 * Shows one card texture and closes it in up to two clicks. A click during the legacy animation
 * jumps it to its last frame and swaps the handler to close. The next click, or the first if the
 * animation has ended, fades the card out and then runs the close callback.
 */
using UnityEngine;
using System;

public class ActionEarnCardEffect : MonoBehaviour
{
	public UITexture m_Texture;
	public UIEventListener m_EventListener;
	private Action m_CloseAction;

	public void Initialize(TextureUtil.Path path, string filename, Action closeAction)
	{
		m_CloseAction = closeAction;
		TextureLoader.Set(m_Texture, path, filename);

		m_EventListener.onClick += this.onClickAnimationEnd;
	}
	void onClickAnimationEnd(GameObject go){
		if(animation.isPlaying){
			var state = animation[animation.clip.name];
			state.time = state.length;
			animation.Sample();
			m_EventListener.onClick -= this.onClickAnimationEnd;
			m_EventListener.onClick += this.onClickClose;
		} else {
			onClickClose(go);
		}
	}

	void onClickClose(GameObject go){
		SystemFunction.DisableEvents(go);
		TweenAlpha alpha = TweenAlpha.Begin(gameObject, 1f, 0f);
		alpha.eventReceiver = gameObject;
		// NGUI sends this method name to eventReceiver when the fade ends, which is how close gets
		// called.
		alpha.callWhenFinished = "close";
		m_EventListener.onClick -= this.onClickClose;
	}

	void close()
	{
		if (m_CloseAction != null) {
			m_CloseAction();
		}
	}
}

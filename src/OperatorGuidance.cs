/*
 * Shows a bottom-anchored message from a nation's navigation character and removes it once its
 * lifetime runs out or the screen is tapped. Set fills the labels and decides whether Update
 * counts down. When time is up, Update plays the open animation in reverse, and DestroyWindow runs
 * when that finishes.
 */
using UnityEngine;
using System;

public class OperatorGuidance : MonoBehaviour
{
	[SerializeField] private UITexture m_Texture;
	[SerializeField] private UILabel m_OperatorName;
	[SerializeField] private UILabel m_Message;
	[SerializeField] private Animation m_OpenAnimation;
	[SerializeField] private UIEventListener m_BtnScreen;
	
	private bool m_CountDown = false;
	
	/// <summary>
	/// Seconds left before the window starts closing. It is 3 unless Set receives a non-negative
	/// lifetime.
	/// </summary>
	public float m_LifeTime = 3f;
	
	/// <summary>
	/// Omitting the lifetime passes -1, which keeps the default 3 seconds.
	/// </summary>
	public static GameObject Open(int id, string message)
	{
		string layer = "ui_fore";
		return Open(id, message, layer, -1);
	}
	
	public static GameObject Open(int id, string message, float lifeTime)
	{
		string layer = "ui_fore";
		return Open(id, message, layer, lifeTime);
	}
	
	public static GameObject Open(int id, string message, string layer)
	{
		return Open(id, message, layer, -1);
	}
	
	public static GameObject Open(int id, string message, string layer, float lifeTime)
	{
		GameObject obj = UIManager.Instantiate("Assets/Resources/Prefabs/Common/dialog_guidance.prefab", layer, UIAnchor.Side.Bottom);
		
		obj.GetComponent<OperatorGuidance>().Set(id, message, lifeTime);
		
		return obj;
	}
	
	public void DestroyWindow()
	{
		GameObject.Destroy(this.gameObject);
	}
	
	protected void Set(int id, string message, float lifeTime)
	{
		m_Message.text = message;
		
		// The id selects a nation, whose navigation character supplies the name and portrait. If
		// no character data is found, the prefab's own name and texture remain.
		var navi_chara_id = DataContext.GetNationBaseData(id).navi_chara_id_gov;
		var navi_chara_data = DataContext.GetNavigationCharaBaseData(navi_chara_id);
		
		if(navi_chara_data != null)
		{
			m_OperatorName.text = navi_chara_data.name;
			TextureLoader.Set(m_Texture, TextureUtil.Path.OPERATOR_ID, navi_chara_data.cl_pic + ".png");
		}
		
		// A negative lifeTime keeps m_LifeTime and a positive one replaces it. A lifeTime of 0
		// sets it to 0 without starting the countdown, so that window stays until the screen
		// button is pressed.
		if (lifeTime >= 0) {
			m_LifeTime = lifeTime;
		}
		
		if (lifeTime != 0) {
			m_CountDown = true;
		}

		m_BtnScreen.onClick = ForceClose;
	}
	
	private void ForceClose(GameObject go)
	{
		SystemFunction.DisableEvents(go);
		
		m_CountDown = true;
		m_LifeTime = 0f;
	}
	
	/// <summary>
	/// A finger down anywhere zeroes the remaining time but does not start the countdown, so it
	/// only shortens a countdown that is already running. The handler then unsubscribes itself.
	/// </summary>
	private void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
	    m_LifeTime = 0f;
	
	    FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
	}
	
	void Update()
	{
		if(m_CountDown)
		{
			m_LifeTime -= Time.deltaTime;
			
			if(m_LifeTime <= 0)
			{
				m_CountDown = false;
				// DestroyWindow is named as a string callback, so renaming that method stops the
				// window from being destroyed.
				ActiveAnimation a = ActiveAnimation.Play(m_OpenAnimation, AnimationOrTween.Direction.Reverse);
				a.eventReceiver = gameObject;
				a.callWhenFinished = "DestroyWindow";
			}
		}
	}
	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static event from calling a
	/// disabled window.
	/// </summary>
	void OnEnable()
	{
	    FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
	}
	
	void OnDisable()
	{
	    FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
	}
}

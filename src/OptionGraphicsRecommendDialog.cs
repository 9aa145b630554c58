/*
 * Yes/no confirmation window that reports its outcome through two optional Action callbacks set by
 * Setup. OK runs the OK callback and then closes the WindowBase. Cancel runs the cancel callback
 * and then closes. The close button runs only the cancel callback. Once the window reports that it
 * has closed, its GameObject is destroyed.
 */
using System;
using UnityEngine;

/// <summary>
/// Option用のUIです
/// </summary>
public class OptionGraphicsRecommendDialog : MonoBehaviour
{
	public	UIEventListener			m_EventListener_BtnOk;				//!< はい
	public	UIEventListener			m_EventListener_BtnCancel;			//!< いいえ
	public	UIEventListener			m_EventListener_BtnClose;			//!< クローズ
	public	WindowBase				m_WindowBase;						//!< WindowBase

	public Action OKButtonDelegate { get; set; }

	public Action CancelButtonDelegate { get; set; }

	private void Start()
	{
		m_EventListener_BtnOk.onClick += (GameObject go) => {

			if (OKButtonDelegate != null)
			{
				OKButtonDelegate.Invoke();
			}

			this.m_WindowBase.Close();
		};

		m_EventListener_BtnCancel.onClick += (GameObject go) => {

			if (CancelButtonDelegate != null)
			{
				CancelButtonDelegate.Invoke();
			}

			this.m_WindowBase.Close();
		};

		m_EventListener_BtnClose.onClick += (GameObject go) =>
		{
			if (CancelButtonDelegate != null)
			{
				CancelButtonDelegate.Invoke();
			}
		};

		m_WindowBase.ClosedDelegate += (WindowBase wb) =>
		{
			GameObject.Destroy(this.gameObject);
		};
	}

	//--------------------------------------------------------
	// パブリック
	//--------------------------------------------------------

	public void Setup(Action okDelegate, Action cancelDelegate)
	{
		// The callbacks are read only when a button is pressed, so Setup may run before or after
		// Start. Either callback may be null.
		OKButtonDelegate = okDelegate;
		CancelButtonDelegate = cancelDelegate;
	}
}

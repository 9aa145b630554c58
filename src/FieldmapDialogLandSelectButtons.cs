/*
 * Cancel overlay for land selection. The GameObject is pushed onto StaticManager in Awake and
 * popped in OnDestroy, so it stays registered for exactly its lifetime. Cancel clicks go to
 * CancelButtonCallback, and destruction is reported through OnDestroyCallback.
 */
using UnityEngine;

public class FieldmapDialogLandSelectButtons : MonoBehaviour
{
	//-------------------------------------------------------------
	
	public UIEventListener m_EventListener_BtnCancel;
	
	//-------------------------------------------------------------
	
	public System.Action CancelButtonCallback { get; set; }
	public System.Action OnDestroyCallback { get; set; }
	
	//-------------------------------------------------------------
	
	private void Awake()
	{
		StaticManager.Push(gameObject);
	}
	
	private void Start()
	{
		// ボタン押下コールバック選択
		m_EventListener_BtnCancel.onClick += delegate(GameObject go)
		{
			if (CancelButtonCallback != null)
			{
				CancelButtonCallback.Invoke();	
			}
		};
	}
	
	private void OnDestroy()
	{
		StaticManager.Pop(gameObject);
		
		// 破棄通知
		if (OnDestroyCallback != null)
		{
			OnDestroyCallback.Invoke();	
		}
	}
	
	private void SendMessageBack()
	{
		// Invokes the same cancel callback the button uses.
		if (CancelButtonCallback != null)
		{
			CancelButtonCallback.Invoke();	
		}
	}
}

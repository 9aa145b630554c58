/*
 * Plays a calling cut-in with a subject label, and when a tap ends it, opens a confirm dialog for
 * the call. Create instantiates the prefab and fills it, and the singleton listens for taps while
 * it exists. The dialog either destroys the cut-in or tries to jump to the call's destination.
 */
using UnityEngine;

/// <summary>
/// コロニーでの仲間の会話の開始カットイン.
/// </summary>
public class ColonyCallingMain : SingletonBase<ColonyCallingMain>
{
	//インスペクタアサイン用
	[SerializeField]
	private UILabel m_LabelSubject = null;
	[SerializeField]
	private Animator m_Animator = null;

	private SSvCalling m_Calling;		//コール情報
	private string m_Layer;

	public System.Action onSceneDest;
	public System.Action onCancel;

	GameObject m_DialogObject;

	//=========================================================================
	//static public method
	public static ColonyCallingMain Create(SSvCalling call, string layer)
	{
		var inst = UIManager.Instantiate("Assets/Resources/Prefabs/Cutin/Calling/calling.prefab", layer).GetComponent<ColonyCallingMain>();

		inst.Set(call, layer);

		return inst;
	}

	protected override void OnSingletonAwake()
	{
		// Paired with the removal in OnSingletonDestroy so that a destroyed cut-in receives no
		// taps.
		FingerGestures.OnTap += OnTap;
	}

	protected override void OnSingletonDestroy()
	{
		FingerGestures.OnTap -= OnTap;
	}

	//=========================================================================
	//初期化
	//=========================================================================
	// セット
	private void Set(SSvCalling call, string layer)
	{
		m_Calling = call;
		m_Layer = layer;

		m_LabelSubject.text = m_Calling.subject;
	}

	private void OpenDialog()
	{
		// Guards against opening a second dialog if OnFinished runs again.
		if (m_DialogObject != null)
			return;

		m_DialogObject = OperatorConfirm.Open(m_Calling.msg, m_Layer, null, () => 
			{
				Destroy(gameObject);
			}, onCancel, () =>
			{
				SceneDestination d = new SceneDestination();
				// Change reports whether the jump to dest_type succeeded; on failure onCancel runs
				// instead of onSceneDest, and either may be null.
				if (d.Change(m_Calling.dest_type))
				{
					if (onSceneDest != null)
						onSceneDest();
				}
				else
				{
					if (onCancel != null)
						onCancel();
				}

			}, onCancel, m_Calling.chara_id, m_Calling.subject );
	}

	private void OnFinished()
	{
		m_Animator.gameObject.SetActive(false);

		OpenDialog();
	}

	private void OnTap(Vector2 fingerPos)
	{
		// Taps after the animator is hidden are ignored, so only the first tap closes the cut-in.
		if (!m_Animator.gameObject.activeSelf)
			return;

		OnFinished();
	}
}

/*
 * License screen that opens a view for one license per button and returns to the previous scene on
 * back. Each view button carries an OptionLicenseViewButton whose mType picks the license that is
 * shown.
 */
using UnityEngine;

public class OptionLicenseUI : MonoBehaviour
{
	[SerializeField]
	private UIEventListener[]		m_EventView;					//!< Notice
	[SerializeField]
	private UIEventListener			m_EventBack;					//!< バックボタン

	private GameObject				m_ViewInstance;


	//--------------------------------------------------------
	// Monobehaviour
	//--------------------------------------------------------

	private void Awake()
	{
	}

	private void Start()
	{
		// m_EventView must hold at least DISP_TYPE.MAX (3) entries. Handlers are assigned with =,
		// which replaces any earlier onClick.
		for (int i = 0; i < (int)OptionLicenseView.DISP_TYPE.MAX; i++)
		{
			m_EventView[i].onClick = delegate(GameObject go)
			{
				OptionLicenseViewButton o = go.GetComponent<OptionLicenseViewButton>();
				CreateView(o.mType);
			};
		}

		m_EventBack.onClick = OnClickButtonBack;
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
	}


	//--------------------------------------------------------
	// プライベート
	//--------------------------------------------------------

	private bool CreateView(OptionLicenseView.DISP_TYPE type)
	{
		bool isOpen = false;

		// Only one view exists at a time. While m_ViewInstance is set, clicks return false and
		// open nothing. The close callback clears it, so the next click creates a new view.
		if (m_ViewInstance == null )
		{
			m_ViewInstance = UIManager.Instantiate("Assets/Resources/Prefabs/Option/option_license_view.prefab", "ui_fore");

			OptionLicenseView view = m_ViewInstance.GetComponentInChildren<OptionLicenseView>();
			view.Setup(type);
			view.ButtonCloseDelegate += ()=>{
				UIManager.RemoveUIObject("option_license_view");
				this.m_ViewInstance = null;
			};
			isOpen = true;
		}

		return isOpen;
	}
	
	//!< ボタンを押したときのハンドラ群
	private void OnClickButtonBack( GameObject go )
	{
		SceneManager.BackScene();
	}
}

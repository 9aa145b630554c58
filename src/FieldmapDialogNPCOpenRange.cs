/*
 * Forwards clicks on its alliance and all buttons to AllianceCallback and AllCallback. The
 * callbacks are read at click time, so they can be set after Start; npcInfo is only held for the
 * owner.
 */
using UnityEngine;

public class FieldmapDialogNPCOpenRange : MonoBehaviour 
{
	public UIEventListener m_EventListener_BtnAlliance;
	public UIEventListener m_EventListener_BtnAll;

	public UIButton m_ButtonAlliance;
	public UIButton m_ButtonAll;

	public System.Action AllianceCallback;
	public System.Action AllCallback;

	public FieldDef.NPCDetail npcInfo { get; set; }

	// Use this for initialization
	void Awake () 
	{
	}

	// Use this for initialization
	void Start () 
	{
		m_EventListener_BtnAlliance.onClick += (GameObject go) =>
			{
				if(AllianceCallback != null)
					AllianceCallback.Invoke();
			};
		m_EventListener_BtnAll.onClick += (GameObject go) =>
			{
				if(AllCallback != null)
					AllCallback.Invoke();
			};		
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}

	void OnDestroy()
	{
	}
}

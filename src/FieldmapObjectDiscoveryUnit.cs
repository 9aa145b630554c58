/*
 * Base behaviour for a discovered map object. NPC and container objects close once
 * TimeManager.CurrentTime reaches discoveryInfo.limitTm, any object closes after RequestDestroy,
 * and OnDestroyCallback reports the destroyed GameObject. Subclasses override Close to animate
 * before destroying.
 */
using System;
using UnityEngine;

public class FieldmapObjectDiscoveryUnit : MonoBehaviour
{
	private bool m_ReqDestroy = false;
	public FieldDef.DiscoveryInfo discoveryInfo { get; set; }
	public Action<GameObject> OnDestroyCallback { get; set; }
	public int GroupIndex { get; set; }

	void Awake()
	{
	}
	
	protected virtual void Start()
	{
		// discoveryInfo must be assigned before Start, since Start and Update both read it. Only
		// group index 0 plays the container sound, so a group sounds once.
		if ( discoveryInfo.type == FieldDef.DiscoveryInfo.TYPE.CONTAINER&&GroupIndex==0 ) {
			SeManager.PlaySE(SeDefine.SE_ID.DISCOVERY_CONTAINER);
		}
	}
	
	protected virtual void Update()
	{
		if ( discoveryInfo.type == FieldDef.DiscoveryInfo.TYPE.NPC ||
			discoveryInfo.type == FieldDef.DiscoveryInfo.TYPE.CONTAINER ) {
			if ( TimeManager.CurrentTime >= discoveryInfo.limitTm ) {
				Close();
			}
		}
		// Close is called on every frame while either condition holds, so overrides have to
		// tolerate repeated calls.
		if ( m_ReqDestroy ) {
			Close();
		}
	}

	void OnDestroy()
	{
		if ( OnDestroyCallback != null ) {
			OnDestroyCallback(this.gameObject);
		}
	}
	
	public void RequestDestroy()
	{
		m_ReqDestroy = true;
	}
	
	protected virtual void Close()
	{
		GameObject.Destroy(this.gameObject);
	}
}

/*
 * Discovery object that, on Start, loads the NPC pilot texture for the leader pilot ID in
 * discoveryInfo.
 */
using UnityEngine;

public class FieldmapObjectDiscoveryNPC : FieldmapObjectDiscoveryUnit
{
	public UITexture m_TexPilot;
	
	protected override void Start()
	{
		base.Start();
		TextureLoader.SetFullPath(m_TexPilot, FieldmapResources.TexturePath_NPCPilot(discoveryInfo.leaderPilotID));
	}
}

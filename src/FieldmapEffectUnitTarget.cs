/*
 * Target marker UI for a unit movement, with count labels and nation-colored parts.
 * SetUnitMovement colors the main parts from the primary movement's user, the left parts from an
 * enemy movement and the right parts from a non-enemy movement. It skips any group whose movement
 * or user is null. Manager must be set before the call because WarInfo is read from it.
 */
using UnityEngine;
using static FieldDef;
/////////////////////////////////////////////////////////////////////////////////////////
public class FieldmapEffectUnitTarget : MonoBehaviour
{
	public FieldmapManager Manager { get; set; }
	
	public GameObject m_CountMarkL;
	public GameObject m_CountMarkR;
	public UILabel m_Text_TargetTime;
	public UILabel m_Text_CountL;
	public UILabel m_Text_CountR;
	
	public NationColoredEx[] m_NationColoredPartsL;
	public NationColoredEx[] m_NationColoredPartsR;
	public NationColoredEx[] m_NationColoredParts;

	public void SetUnitMovement(FieldDef.UnitMovement unitMovement , FieldDef.UnitMovement unitMovementEnemy , FieldDef.UnitMovement unitMovementMyNation)
	{
		if(unitMovement != null)
		{
			FieldDef.User user = unitMovement.user;
			if(user != null)
			{
				foreach( var it in m_NationColoredParts)
				{
					it.SetColor(user.userID, user.allianceID, user.nationID, Manager.WarInfo, user.battleQuickSide);
				}
			}
		}
		
		if(unitMovementEnemy != null)
		{
			FieldDef.User user = unitMovementEnemy.user;
			if(user != null)
			{
				foreach( var it in m_NationColoredPartsL)
				{
					it.SetColor(user.userID, user.allianceID, user.nationID, Manager.WarInfo, user.battleQuickSide);
				}
			}
		}

		if( unitMovementMyNation != null)
		{
			FieldDef.User user = unitMovementMyNation.user;
			if(user != null)
			{
				foreach( var it in m_NationColoredPartsR)
				{
					it.SetColor(user.userID, user.allianceID, user.nationID, Manager.WarInfo, user.battleQuickSide);
				}
			}
		}
	}	
}

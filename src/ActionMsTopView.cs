/*
 * Fills the mobile-suit select screen. Initialize finds the response's current suit, fills the
 * plate and pilot panels, then builds a roulette of all suits ordered to start at the current one.
 * The roulette callback fills the stat and skill panes for a given suit, and setMsInfo adds
 * bonuses from passive skills to the shown stats. m_MsId follows the suit shown on the plate,
 * which UpdatePlateInfo changes after a selection.
 */
using System;
using UnityEngine;

public class ActionMsTopView : ActionRouletteSelector
{
	/// <summary>
	/// Updated by setPlateInfo to the id of the suit shown on the plate.
	/// </summary>
	[HideInInspector]
	public int m_MsId = 0;

	public UITexture     m_MobileSuitIcon;
	public UILabel       m_MobileSuitLevel;
	public UILabel       m_PilotLevel;

	public UILabel	     m_MsName;
	public UILabel	     m_MsType;
	public UILabel	     m_MsCost;
	public UILabel	     m_MsPlayableStage;
	public UILabel	     m_MsLevel;
	public UILabel       m_MsHp;
	public UILabel       m_MsThruster;
	public UILabel       m_MsAttack;
	public UILabel       m_MsDefense;
	public UILabel       m_MsSpWeapon;


	/// <summary>
	/// These arrays are filled from skill_list starting at its third entry; the plate and icon
	/// arrays are indexed together.
	/// </summary>
	public UILabel[]	 m_MsSkillNameArray;
	public UISprite[]	 m_MsSkillPlateArray;
	public UISprite[]	 m_MsSkillIconArray;


	public UILabel	     m_PlLevel;
	public UILabel	     m_PlEndurance;
	public UILabel       m_PlShooting;
	public UILabel       m_PlFight;

	public UISlider      m_MsExp;
	public UISlider      m_PilotExp;


	
	public void Initialize(ActplayMsDetailsResponse response,GameObject object3d)
	{

		SSvActMsData ms = Array.Find<SSvActMsData>(response.ms_list, t => t.id == response.ms_id);
		SSvActPilotData pilot = response.pilot; 
		
		setPlateInfo(ms);
		setPlateInfo(pilot);
		setPilotInfo(pilot);

		createMsRoulette (ms, response.ms_list, object3d);

	}

	public void UpdatePlateInfo(int msId)
	{
		setPlateInfo(GetMsData(msId));
	}

	public void setMsInfo(SSvActMsData ms)
	{
		
		float hpMagic = 0f;
		float enMagic = 0f;
		float atMagic = 0f;
		float dfMagic = 0f;

		// The first two skill entries are skipped, and id 0 marks an empty slot.
		for(int i = 2,max = ms.skill_list.Length; i < max;i++) {
			SSvActMsSkillData msSkill = ms.skill_list[i];

			if(msSkill.id != 0) {

				// Each passive skill adds its value minus one to a per-stat bonus, so values 1.1
				// and 1.05 from two HP skills sum to 0.15.
				ACT_PL_SKILL plSkillId = CActCharaBase.GetSimSkillId2ActionSkillId(msSkill.id);
				switch(plSkillId) {
				case ACT_PL_SKILL.PILOT_SKILL_HP:
					{
						// The status-change id is the stat's LV1 value offset by level - 1, so a
						// level 3 skill reads the entry two past LV1.
						ACT_STATUS_CHANGE  staChangeId =(ACT_STATUS_CHANGE) ((int)ACT_STATUS_CHANGE.PASSIVE_CHANGE_HP_MAX_LV1 + + (msSkill.level - 1));
						ActStatusChangePassiveData actData = CActCharaBase.GetActStatusChangePassiveData(staChangeId);
						hpMagic += actData.val - 1;
					}
					break;
				case ACT_PL_SKILL.PILOT_SKILL_EN:
					{
						ACT_STATUS_CHANGE  staChangeId =(ACT_STATUS_CHANGE) ((int)ACT_STATUS_CHANGE.PASSIVE_CHANGE_EN_MAX_LV1 + + (msSkill.level - 1));
						ActStatusChangePassiveData actData = CActCharaBase.GetActStatusChangePassiveData(staChangeId);
						enMagic += actData.val - 1;
					}
					break;
				case ACT_PL_SKILL.PILOT_SKILL_ATK:
					{
						ACT_STATUS_CHANGE  staChangeId =(ACT_STATUS_CHANGE) ((int)ACT_STATUS_CHANGE.PASSIVE_CHANGE_ATTACK_LV1 + + (msSkill.level - 1));
						ActStatusChangePassiveData actData = CActCharaBase.GetActStatusChangePassiveData(staChangeId);
						atMagic += actData.val - 1;
					}
					break;
				case ACT_PL_SKILL.PILOT_SKILL_DEF:
					{
						ACT_STATUS_CHANGE  staChangeId =(ACT_STATUS_CHANGE) ((int)ACT_STATUS_CHANGE.PASSIVE_CHANGE_DEFENSE_LV1 + + (msSkill.level - 1));
						ActStatusChangePassiveData actData = CActCharaBase.GetActStatusChangePassiveData(staChangeId);
						dfMagic += actData.val - 1;
					}
					break;
				}
			}
		}



		m_MsName.text		= ms.name;
		// The two-digit format pads, so type 3 looks up "ACT_MS_MS_TYPE_03".
		m_MsType.text		= Localization.Localize(string.Format("ACT_MS_MS_TYPE_{0:00}",ms.type));
		m_MsCost.text		= ms.cost.ToString();
		m_MsPlayableStage.text	= Localization.Localize(string.Format("ACT_MS_PLAYABLE_TYPE_{0:00}",ms.use_stage_flags));
		m_MsLevel.text		= ms.level.ToString();


		// ステータス上昇魔法を反映
		m_MsHp.text	  = (hpMagic > 0)  ? string.Format("{0}(+{1})",ms.hp * 10,(int)(ms.hp * 10 * hpMagic)): string.Format("{0}",ms.hp * 10); 
		// Stats are shown times ten with the bonus truncated to int: thruster 120 with a bonus of
		// 0.15 gives "1200(+180)"; with no bonus only the base value appears.
		m_MsThruster.text = (enMagic > 0) ? string.Format("{0}(+{1})",ms.thruster * 10,(int)(ms.thruster * 10 * enMagic)): string.Format("{0}",ms.thruster * 10);
		m_MsAttack.text	  = (atMagic > 0) ? string.Format("{0}(+{1})",ms.attack * 10,(int)(ms.attack * 10 * atMagic)): string.Format("{0}",ms.attack * 10);
		m_MsDefense.text  = (dfMagic > 0) ? string.Format("{0}(+{1})",ms.defense * 10,(int)(ms.defense * 10 * dfMagic)): string.Format("{0}",ms.defense * 10); 

		m_MsSpWeapon.text	    = Localization.Localize(string.Format("ACT_MS_SP_WEAPON_{0:00}",ms.sp_weapon));


		// An exp of 250 gives a slider value of 0.25.
		m_MsExp.sliderValue	    = ms.exp/1000.0f;

	}



	private void createMsRoulette(SSvActMsData ms, SSvActMsData[] msList, GameObject object3d)
	{

		// The table is msList rotated so the current suit comes first: ids A, B, C with B current
		// give B, C, A.
		SSvActMsData[] rouletteItemTable = new SSvActMsData[msList.Length];

		int index = Array.FindIndex(msList, t => t.id == ms.id);

		for(int i = 0, max = rouletteItemTable.Length; i < max ; i++)
		{
			rouletteItemTable[i] = msList[index];
			// Wrapping to zero at the end copies each entry exactly once.
			if(++index >= max)
			{
				index = 0;
			}
		}
		// The callback fills the stat and skill panes for whichever suit it is given.
		CreateMsRoulette (rouletteItemTable, object3d, t => {
			setMsInfo (t);
			setSkillInfo(t);
		});


	}

	private void setPlateInfo(SSvActPilotData pilot)
	{
		m_PilotLevel.text	         = Localization.Localize("ACT_ROOM_LV").Replace("[VALUE_01]", pilot.level.ToString());
	}

	private void setPlateInfo(SSvActMsData ms)
	{
		m_MsId = ms.id;
		m_MobileSuitLevel.text		 = Localization.Localize("ACT_ROOM_LV").Replace("[VALUE_01]", ms.level.ToString());
		string iconPathName;
		// The seven-digit format pads the id, so id 123 loads "ac_s_0000123.png".
		iconPathName  = string.Format("ac_s_{0:0000000}.png", ms.id);
		TextureLoader.Set (m_MobileSuitIcon, TextureUtil.Path.ACTION_MS_S, iconPathName);
	}

	private void setPilotInfo(SSvActPilotData pilot)
	{
		m_PlLevel.text		      = pilot.level.ToString();
		m_PlEndurance.text	= pilot.endurance.ToString();
		m_PlShooting.text	= pilot.shooting.ToString();
		m_PlFight.text		      = pilot.fight.ToString();
		m_PilotExp.sliderValue	      = pilot.exp/1000.0f;
		
	}



	private void setSkillInfo(SSvActMsData ms)
	{
		// Slot i shows skill_list[i + 2]; the bound stops at whichever is shorter, the label array
		// or the trimmed skill list, and an id 0 entry leaves its label unchanged.
		for(int i = 0,max = Mathf.Min(m_MsSkillNameArray.Length,ms.skill_list.Length-2); i < max;i++ ) {
			SSvActMsSkillData skill = ms.skill_list[i+2];

			if(skill.id != 0) {
					m_MsSkillNameArray[i].text = skill.name;
			}
		}
		// This bound uses the icon array's length but also indexes m_MsSkillPlateArray, so that
		// array must be at least as long.
		for(int i = 0,max = Mathf.Min(m_MsSkillIconArray.Length,ms.skill_list.Length-2); i < max;i++ ) {
			SSvActMsSkillData skill = ms.skill_list[i+2];

			if(skill.id != 0) {
				m_MsSkillPlateArray[i].spriteName = ActionUtility.GetSkillPlateName(skill.type);
				m_MsSkillPlateArray[i].MakePixelPerfect();

				ACT_SKILL_ICON_TYPE iconType = CActCharaBase.GetActPlayerSkillIconType( skill.id );
				m_MsSkillIconArray[i].spriteName =  ActionUtility.GetSkillIconName( iconType );
				m_MsSkillIconArray[i].MakePixelPerfect();

			}
		}
		
	}
}

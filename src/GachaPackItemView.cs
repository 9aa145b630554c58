/*
 * Fills one gacha pack list item, either as a main banner or as a highlight for a recommended
 * card. SetupMainBanner shows the main part and loads the banner texture for the gacha id.
 * SetupHighlight shows the sub part and enables the MS, pilot or supporter panel for card_type 0,
 * 1 or 2. It fills that panel's labels from the base data and the recommendation, then loads the
 * card texture from the matching CARD_L path. In both cases a dummy object stays visible while the
 * texture loads and is hidden from the load callback; slot 0 of dummy and billBoard serves the
 * banner and slot 1 the highlight.
 */
using System;
using UnityEngine;

public class GachaPackItemView : MonoBehaviour
{
	private enum DispType
	{
		BANNER,
		RECOMMEND
	}

	[Serializable]
	public class MsParam
	{
		public UILabel param_1_name;

		public UILabel param_1_txt;

		public UILabel param_2_name;

		public UILabel param_2_txt;

		public UILabel cost;

		public UILabel skillName;

		public UILabel skillDetail;
	}

	[Serializable]
	public class PilotParam
	{
		public UILabel param_1_name;

		public UILabel param_1_txt;

		public UILabel param_2_name;

		public UILabel param_2_txt;

		public UILabel abilityName;

		public UILabel abilityDetail;
	}

	[Serializable]
	public class SupporterParam
	{
		public UILabel skillDetail;

		public GameObject[] skillEffect;
	}

	[SerializeField]
	private GameObject[] dummy;

	[SerializeField]
	private UITexture[] billBoard;

	[SerializeField]
	private Transform mainTrans;

	[SerializeField]
	private Transform subTrans;

	[SerializeField]
	private Transform msTrans;

	[SerializeField]
	private Transform pilotTrans;

	[SerializeField]
	private Transform supporterTrans;

	[SerializeField]
	private UILabel cardName;

	[SerializeField]
	private UILabel cardLv;

	[SerializeField]
	private MsParam msData;

	[SerializeField]
	private PilotParam pilotData;

	[SerializeField]
	private SupporterParam supporterData;

	/// <summary>
	/// Set only by SetupMainBanner; an item set up as a highlight keeps whatever value it already
	/// had.
	/// </summary>
	public int GachaId
	{
		get;
		private set;
	}

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
	}

	private void OnEnable()
	{
	}

	public void SetupMainBanner(int index, int gachaId)
	{
		GachaId = gachaId;
		MainObjectSwitch(main: true, sub: false);
		// The file name is built from the gacha id under the GASHA_L texture path; for example, id
		// 12 gives "ga_l_12.png".
		string path = string.Format(TextureUtil.GetPath(TextureUtil.Path.GASHA_L) + "ga_l_{0}.png", gachaId);
		dummy[0].SetActive(true);
		TextureLoader.SetFullPath(billBoard[0], path, delegate
		{
			dummy[0].SetActive(false);
		});
	}

	public void SetupHighlight(int index, SSvGachaRecomment recommend, int maxLv)
	{
		// MainObjectSwitch does not reset the sub panels when sub is true, so the case below turns
		// on exactly the one it needs.
		MainObjectSwitch(main: false, sub: true);
		// The path stays empty when the card type is not 0, 1 or 2, or when the base data lookup
		// returns null, and the texture load below still runs with it.
		string path = string.Empty;
		switch (recommend.card_type)
		{
		case 0:
		{
			SubObjectSwitch(ms: true, pilot: false, supporter: false);
			SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData(recommend.card_id);
			if (mobileSuitBaseData != null)
			{
				cardName.text = mobileSuitBaseData.name;
				cardLv.text = Localization.Localize("GASHA_LV") + recommend.card_level;
				msData.cost.text = Localization.Localize("GASHA_COST") + mobileSuitBaseData.cost;
				string arg = Localization.Localize("GASHA_MAX_LABEL");
				// A param type of -1 leaves that row's labels as they were.
				if (recommend.param_1_type != -1)
				{
					msData.param_1_name.text = GetMSLabelName(recommend.param_1_type);
					// Integer division drops the last three digits, so a value of 12345 shows as
					// 12.
					msData.param_1_txt.text = arg + " " + (recommend.param_1_value / 1000);
				}
				if (recommend.param_2_type != -1)
				{
					msData.param_2_name.text = GetMSLabelName(recommend.param_2_type);
					msData.param_2_txt.text = arg + " " + (recommend.param_2_value / 1000);
				}
				// The skill name comes from the first skill on the base data, while the detail
				// text is the recommendation's message.
				SSvMobileSuitSkillBaseData mobileSuitSkillBaseData = DataContext.GetMobileSuitSkillBaseData(mobileSuitBaseData.skl[0].id);
				msData.skillName.text = mobileSuitSkillBaseData.name;
				msData.skillDetail.text = recommend.msg;
				path = string.Format(TextureUtil.GetPath(TextureUtil.Path.CARD_L_MS) + "ms_l_{0}.png", recommend.card_id);
			}
			break;
		}
		case 1:
		{
			SubObjectSwitch(ms: false, pilot: true, supporter: false);
			SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData(recommend.card_id);
			if (pilotBaseData != null)
			{
				cardName.text = pilotBaseData.name;
				cardLv.text = Localization.Localize("GASHA_LV") + recommend.card_level;
				string arg2 = Localization.Localize("GASHA_MAX_LABEL");
				if (recommend.param_1_type != -1)
				{
					pilotData.param_1_name.text = GetPilotLabelName(recommend.param_1_type);
					// The value is scaled down by 1000 but keeps one decimal, truncated rather
					// than rounded: 12345 becomes 123.45, floors to 123 and shows as "12.3".
					pilotData.param_1_txt.text = arg2 + " " + string.Format("{0:0.0}", Mathf.Floor((float)recommend.param_1_value * 0.01f) * 0.1f);
				}
				if (recommend.param_2_type != -1)
				{
					pilotData.param_2_name.text = GetPilotLabelName(recommend.param_2_type);
					pilotData.param_2_txt.text = arg2 + " " + string.Format("{0:0.0}", Mathf.Floor((float)recommend.param_2_value * 0.01f) * 0.1f);
				}
				SSvPilotAbilityBaseData pilotAbilityBaseData = DataContext.GetPilotAbilityBaseData(pilotBaseData.abi[0].id);
				pilotData.abilityName.text = pilotAbilityBaseData.name;
				pilotData.abilityDetail.text = recommend.msg;
				path = string.Format(TextureUtil.GetPath(TextureUtil.Path.CARD_L_PL) + "pl_l_{0}.png", recommend.card_id);
			}
			break;
		}
		case 2:
		{
			SubObjectSwitch(ms: false, pilot: false, supporter: true);
			SSvSupporterBaseData supporterBaseData = DataContext.GetSupporterBaseData(recommend.card_id);
			if (supporterBaseData != null)
			{
				cardName.text = supporterBaseData.name;
				// With a maxLv of 0 or less the text still ends in "/" with nothing after it; for
				// example, level 5 gives the localized prefix followed by "5/".
				cardLv.text = Localization.Localize("GASHA_LV") + recommend.card_level + "/" + ((maxLv <= 0) ? string.Empty : maxLv.ToString());
				supporterData.skillDetail.text = recommend.msg;
				for (int i = 0; i < supporterData.skillEffect.Length; i++)
				{
					// Bit i of effect_posmask turns skillEffect[i] on. A mask of 5 (binary 101)
					// shows effects 0 and 2 and hides 1; bits beyond the array length are never
					// read.
					if ((supporterBaseData.effect_posmask & (1 << i)) != 0)
					{
						supporterData.skillEffect[i].SetActive(true);
					}
					else
					{
						supporterData.skillEffect[i].SetActive(false);
					}
				}
				path = string.Format(TextureUtil.GetPath(TextureUtil.Path.CARD_L_SP) + "sp_l_{0}.png", recommend.card_id);
			}
			break;
		}
		}
		// Shown before the load starts and hidden only in the callback, so it covers the billboard
		// until the texture arrives.
		dummy[1].SetActive(true);
		TextureLoader.SetFullPath(billBoard[1], path, delegate
		{
			dummy[1].SetActive(false);
		});
	}

	public void MainObjectSwitch(bool main, bool sub)
	{
		((Component)mainTrans).gameObject.SetActive(main);
		((Component)subTrans).gameObject.SetActive(sub);
		// Hiding the sub part also hides all three sub panels, so a later highlight starts with
		// none shown and turns on only its own.
		if (!sub)
		{
			SubObjectSwitch(ms: false, pilot: false, supporter: false);
		}
	}

	public void SubObjectSwitch(bool ms, bool pilot, bool supporter)
	{
		((Component)msTrans).gameObject.SetActive(ms);
		((Component)pilotTrans).gameObject.SetActive(pilot);
		((Component)supporterTrans).gameObject.SetActive(supporter);
	}

	public string GetMSLabelName(int type)
	{
		string result;
		// Types 0 to 7 are the MS parameter kinds and GetPilotLabelName covers 8 to 14; each
		// method returns null for a type outside its range.
		switch (type)
		{
		case 0: result = Localization.Localize("GASHA_MONSTER_WEAPON_SHORT"); break;
		case 1: result = Localization.Localize("GASHA_MONSTER_WEAPON_LONG"); break;
		case 2: result = Localization.Localize("GASHA_MONSTER_DEFENSE"); break;
		case 3: result = Localization.Localize("GASHA_MONSTER_INTELLI"); break;
		case 4: result = Localization.Localize("GASHA_MONSTER_AGILITY"); break;
		case 5: result = Localization.Localize("GASHA_MONSTER_SIEGE"); break;
		case 6: result = Localization.Localize("GASHA_MONSTER_WEAPON_SP_RATE"); break;
		case 7: result = Localization.Localize("GASHA_MONSTER_WEAPON_SP"); break;
		default: result = null; break;
		}
		return result;
	}

	public string GetPilotLabelName(int type)
	{
		string result;
		switch (type)
		{
		case 8: result = Localization.Localize("GASHA_PILOT_ATTACK_NEAR"); break;
		case 9: result = Localization.Localize("GASHA_PILOT_ATTACK_FAR"); break;
		case 10: result = Localization.Localize("GASHA_PILOT_DEFENSE"); break;
		case 11: result = Localization.Localize("GASHA_PILOT_INTELLI"); break;
		case 12: result = Localization.Localize("GASHA_PILOT_AGILITY"); break;
		case 13: result = Localization.Localize("GASHA_PILOT_DODGE"); break;
		case 14: result = Localization.Localize("GASHA_PILOT_CRITICAL"); break;
		default: result = null; break;
		}
		return result;
	}
}

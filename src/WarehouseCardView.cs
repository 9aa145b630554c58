/*
 * Fills one warehouse card cell from a mobile suit, pilot or supporter record plus its base data,
 * and passes checkbox changes on to its owner through onCheck. Each Setup overload first calls Set
 * for the shared icon, rarity, name and checkbox hook. It then fills the skill labels for that
 * kind of card, writes the level text and finally keeps the inventory item in cardItem. Index
 * starts at -1 and is read by the owner to map the cell back to a list entry.
 */
using System;
using UnityEngine;

/// <summary>
/// 倉庫機体一覧のカード内容
/// </summary>
[RequireComponent(typeof(UIDragCamera))]
public class WarehouseCardView : MonoBehaviour
{

	[SerializeField]
	private UICheckbox m_CheckSelect;

	[SerializeField]
	private UITexture m_TextureCard;
	[SerializeField]
	private UIEventListener m_EventCard;
	[SerializeField]
	private UISprite m_SpriteRarity;
	[SerializeField]
	private UILabel m_LabelLevel;
	[SerializeField]
	private UILabel m_LabelCardName;

	[SerializeField]
	private UILabel m_LabelSkillName1;
	[SerializeField]
	private UILabel m_LabelSkillName2;
	[SerializeField]
	private UILabel m_LabelSkillName3;
	[SerializeField]
	private UILabel m_LabelSkillName4;
	[SerializeField]
	private UILabel m_LabelSkillName5;
	[SerializeField]
	private UILabel m_LabelSkillName6;

	[SerializeField]
	private UILabel m_LabelSkillLevel1;
	[SerializeField]
	private UILabel m_LabelSkillLevel2;
	[SerializeField]
	private UILabel m_LabelSkillLevel3;
	[SerializeField]
	private UILabel m_LabelSkillLevel4;
	[SerializeField]
	private UILabel m_LabelSkillLevel5;
	[SerializeField]
	private UILabel m_LabelSkillLevel6;

	[SerializeField]
	private UIEventListener m_EventReceive;


	/// <summary>
	/// 一覧内でのインデックス番号
	/// </summary>
	public int Index { get; set; }

	/// <summary>
	/// 選択がONになったかどうか
	/// </summary>
	public bool IsChecked
	{
		get
		{
			// With no checkbox wired, the card always reads as unchecked, and setting the value
			// does nothing.
			return m_CheckSelect != null ? m_CheckSelect.isChecked : false;
		}
		set
		{
			if (m_CheckSelect != null)
			{
				m_CheckSelect.isChecked = value;
			}
		}
	}


	/// <summary>
	/// チェックON時に呼び出すデリゲート
	/// </summary>
	public Action<bool> onCheck { get; set; }

	/// <summary>
	/// カードを押しときのドラッグ防止のために拡張
	/// </summary>
	public UIEventListener EventCard
	{
		get { return m_EventCard; }
		set { m_EventCard = value; }
	}

	/// <summary>
	/// 一括受領をＯＮにしたときに、カードを押せなくする拡張
	/// </summary>
	public UIEventListener EventReceive
	{
		get { return m_EventReceive; }
		set { m_EventReceive = value; }
	}

	/// <summary>
	/// 表示中のカード情報
	/// </summary>
	public SSvInventoryCardItem cardItem { get; set; }


	private void Awake()
	{
		// -1 marks a cell that is not yet bound to a list entry; the owner assigns the real
		// position.
		Index = -1;
	}

	public void Setup(SSvMobileSuit ms, SSvMobileSuitBaseData bd, SSvInventoryCardItem item)
	{
		Set(bd.id, bd.rarity, bd.name);

		// Skill slots 0 to 4 fill label pairs 1 to 5, and the sixth label pair is never written
		// here. When skl is null, the skill labels keep whatever text they already had.
		if (ms.skl != null)
		{
			SetSkill(ms.skl, m_LabelSkillName1, m_LabelSkillLevel1, 0);
			SetSkill(ms.skl, m_LabelSkillName2, m_LabelSkillLevel2, 1);
			SetSkill(ms.skl, m_LabelSkillName3, m_LabelSkillLevel3, 2);
			SetSkill(ms.skl, m_LabelSkillName4, m_LabelSkillLevel4, 3);
			SetSkill(ms.skl, m_LabelSkillName5, m_LabelSkillLevel5, 4);
		}

		m_LabelLevel.text = Localization.Localize("OTHER_LV") + ms.lv;

		cardItem = item;
	}

	public void Setup(SSvPilot pl, SSvPilotBaseData bd, SSvInventoryCardItem item)
	{
		Set(bd.id, bd.rarity, bd.name);

		// A pilot has a single ability, shown in the first slot; slots 2 to 5 are blanked by
		// passing a null ability.
		if (pl.abi != null)
		{
			SetSkill(pl.abi, m_LabelSkillName1, m_LabelSkillLevel1);
			SetSkill((SSvPilotAbility)null, m_LabelSkillName2, m_LabelSkillLevel2);
			SetSkill((SSvPilotAbility)null, m_LabelSkillName3, m_LabelSkillLevel3);
			SetSkill((SSvPilotAbility)null, m_LabelSkillName4, m_LabelSkillLevel4);
			SetSkill((SSvPilotAbility)null, m_LabelSkillName5, m_LabelSkillLevel5);
		}

		m_LabelLevel.text = Localization.Localize("OTHER_LV") + pl.lv;

		cardItem = item;
	}

	public void Setup(SSvSupporter sp, SSvSupporterBaseData bd, SSvInventoryCardItem item)
	{
		Set(bd.id, bd.rarity, bd.name);

		// Uses the same slot layout as mobile suits, but the supporter overload of SetSkill fills
		// names only.
		if (sp.skl != null)
		{
			SetSkill(sp.skl, m_LabelSkillName1, m_LabelSkillLevel1, 0);
			SetSkill(sp.skl, m_LabelSkillName2, m_LabelSkillLevel2, 1);
			SetSkill(sp.skl, m_LabelSkillName3, m_LabelSkillLevel3, 2);
			SetSkill(sp.skl, m_LabelSkillName4, m_LabelSkillLevel4, 3);
			SetSkill(sp.skl, m_LabelSkillName5, m_LabelSkillLevel5, 4);
		}

		// Supporters use the OTHER_SLV prefix instead of OTHER_LV.
		m_LabelLevel.text = Localization.Localize("OTHER_SLV") + sp.lv;

		cardItem = item;
	}

	private void Set(int id, int rarity, string name)
	{
		if (m_CheckSelect != null)
		{
			// The handler is assigned rather than added, so running Setup again on the same cell
			// replaces the previous handler instead of stacking another one.
			m_CheckSelect.onStateChange = (state) =>
			{
				if (onCheck != null) { onCheck(state); }
			};
		}

		// The icon stays hidden until the load callback runs, so the previous image is not shown
		// while the new one loads. For example, id 1203 loads ic1203.png.
		m_TextureCard.gameObject.SetActive(false);
		TextureLoader.Set(m_TextureCard, TextureUtil.Path.PLAYER_ICON, string.Format("ic{0}.png", id), () => {
			m_TextureCard.gameObject.SetActive(true);
		});

		m_SpriteRarity.spriteName = CommonDef.GetIconRaritySpriteName(rarity);

		m_LabelCardName.text = name;
	}

	private void SetSkill(SSvMobileSuitSkill[] skls, UILabel label_name, UILabel label_lv, int idx)
	{
		// A slot counts as empty when the index is past the array end, the entry is null, or its
		// id is 0. Empty slots get both labels blanked.
		if (idx < skls.Length && skls[idx] != null && skls[idx].id != 0)
		{
			SSvMobileSuitSkill skl = skls[idx];
			SSvMobileSuitSkillBaseData bd = DataContext.GetMobileSuitSkillBaseData(skl.id);

			label_name.text = bd.name;
			label_lv.text = Localization.Localize("OTHER_LEVEL_INDEX") + skl.lv;
		}
		else
		{
			label_name.text = string.Empty;
			label_lv.text = string.Empty;
		}
	}

	private void SetSkill(SSvPilotAbility abt, UILabel label_name, UILabel label_lv)
	{
		// A null ability or id 0 means there is no ability, and both labels are blanked.
		if (abt != null && abt.id != 0)
		{
			SSvPilotAbilityBaseData bd = DataContext.GetPilotAbilityBaseData(abt.id);

			label_name.text = bd.name;
			label_lv.text = Localization.Localize("OTHER_LEVEL_INDEX") + abt.lv;
		}
		else
		{
			label_name.text = string.Empty;
			label_lv.text = string.Empty;
		}
	}

	private void SetSkill(SSvSupporterSkill[] skls, UILabel label_name, UILabel label_lv, int idx)
	{
		if (idx < skls.Length && skls[idx] != null && skls[idx].id != 0)
		{
			SSvSupporterSkill skl = skls[idx];
			SSvSupporterSkillBaseData bd = DataContext.GetSupporterSkillBaseData(skl.id);

			label_name.text = bd.name;
		}
		else
		{
			label_name.text = string.Empty;
		}
		// Supporter skills show no level, so the level label is blanked in both branches.
		label_lv.text = string.Empty;
	}

}

/*
 * Holds what a result card entry needs: the texture path, a file name prefix, and one of a unit,
 * pilot or supporter with its source array and position. Each constructor fills one kind and
 * leaves the other two null, and the display text comes from the matching base data as rarity
 * label plus name.
 */
using UnityEngine;
using System;

// アクションプレイリザルトで使う簡略情報の構造体
public class ActionResultCardInfo
{
	// 変動するプロパティ
	int m_Id;
	int m_Index;
	string m_Text = string.Empty;
	
	// 一方向にのみ初期化可能なプロパティ
	string m_Type = string.Empty;
	TextureUtil.Path m_Path;
	
	SSvMobileSuit m_MobileSuit;
	SSvMobileSuit[] m_MobileSuitArray;
	
	SSvPilot m_Pilot;
	SSvPilot[] m_PilotArray;
	
	SSvSupporter m_Supporter;
	SSvSupporter[] m_SupporterArray;
	
	// 機体カード情報
	public ActionResultCardInfo(SSvMobileSuit ms, SSvMobileSuit[] array, int index)
	{
		m_Path = TextureUtil.Path.CARD_S_MS;
		m_Type = "ms_s_";
		
		// A null card still keeps the path, prefix, array and index, but Id stays 0 and Text stays
		// empty.
		if(ms != null)
		{
			m_MobileSuit = ms;
			m_Id = ms.mid;
			m_Text = GetMobileSuitName(m_Id);
		}
		m_MobileSuitArray = array;
		m_Index = index;
	}
	
	// パイロットカード情報
	public ActionResultCardInfo(SSvPilot pilot, SSvPilot[] array, int index)
	{
		m_Path = TextureUtil.Path.CARD_S_PL;
		m_Type = "pl_s_";
		
		if(pilot != null)
		{
			m_Pilot = pilot;
			m_Id = pilot.pid;
			m_Text = GetPilotName(m_Id);
		}
		m_PilotArray = array;
		m_Index = index;
	}
	
	// サポーターカード情報
	public ActionResultCardInfo(SSvSupporter supporter, SSvSupporter[] array, int index)
	{
		m_Path = TextureUtil.Path.CARD_S_SP;
		m_Type = "sp_s_";
		
		if(supporter != null)
		{
			m_Supporter = supporter;
			m_Id = supporter.sid;
			m_Text = GetSupporterName(m_Id);
		}
		m_SupporterArray = array;
		m_Index = index;
	}
	
	// 変動プロパティの参照用
	public int Id
	{
		get
		{
			return m_Id;
		}
	}
	
	public int Index
	{
		get
		{
			return m_Index;
		}
	}
	
	public string Text
	{
		get
		{
			return m_Text;
		}
	}
	
	// 初期化後は一定
	public string Type
	{
		get
		{
			return m_Type;
		}
	}
	
	public TextureUtil.Path Path
	{
		get
		{
			return m_Path;
		}
	}
	
	public SSvMobileSuit MobileSuit
	{
		get
		{
			return m_MobileSuit;
		}
	}
	
	public SSvMobileSuit[] MobileSuitArray
	{
		get
		{
			return m_MobileSuitArray;
		}
	}
	
	public SSvPilot Pilot
	{
		get
		{
			return m_Pilot;
		}
	}
	
	public SSvPilot[] PilotArray
	{
		get
		{
			return m_PilotArray;
		}
	}
	
	public SSvSupporter Supporter
	{
		get
		{
			return m_Supporter;
		}
	}
	
	public SSvSupporter[] SupporterArray
	{
		get
		{
			return m_SupporterArray;
		}
	}
	
	// IDから、SSvMobileSuitBaseDataのnameを検索
	public static string GetMobileSuitName(int id)
	{
		SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData(id);
		
		if(mobileSuitBaseData != null)
		{
			// E.g. rarity 2 and name "Alpha" give the localized BATTLE_WORD_RARITY_R value, a
			// space and "Alpha"; an id with no base data gives an empty string.
			return string.Format("{0} {1}", getRarityName(mobileSuitBaseData.rarity), mobileSuitBaseData.name);
		}
		
		return string.Empty;
	}
	
	// IDから、SSvPilotBaseDataのnameを検索
	public static string GetPilotName(int id)
	{
		// Same format and empty-string rule as GetMobileSuitName, looked up in pilot base data.
		SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData(id);
		
		if(pilotBaseData != null)
		{
			return string.Format("{0} {1}", getRarityName(pilotBaseData.rarity), pilotBaseData.name);
		}
		
		return string.Empty;
	}
	
	// IDから、SSvSupporterBaseDataのnameを検索
	public static string GetSupporterName(int id)
	{
		SSvSupporterBaseData supporterBaseData = DataContext.GetSupporterBaseData(id);
		
		if(supporterBaseData != null)
		{
			return string.Format("{0} {1}", getRarityName(supporterBaseData.rarity), supporterBaseData.name);
		}
		
		return string.Empty;
	}
	
	// レアリティ名
	private static string getRarityName(int rarity)
	{
		string ret = string.Empty;
		
		// Rarities 0 to 4 map to the C, UC, R, HR and SR keys; any other value passes an empty key
		// to Localization.Localize.
		switch(rarity)
		{
		case 0 :
			ret = "BATTLE_WORD_RARITY_C";
			break;
		case 1 :
			ret = "BATTLE_WORD_RARITY_UC";
			break;
		case 2 :
			ret = "BATTLE_WORD_RARITY_R";
			break;
		case 3 :
			ret = "BATTLE_WORD_RARITY_HR";
			break;
		case 4 :
			ret = "BATTLE_WORD_RARITY_SR";
			break;
		}
		
		return Localization.Localize(ret);
	}
}

/*
 * Prepares an offline battle viewer. On Awake it registers its attack-type mapping as the
 * BattleSceneScript.Debug delegate and reads two JSON text assets. It then parses the base data
 * and hands the resulting tables to DataContext. The battle-log text is kept unparsed for
 * BattleSceneViewerMain to read.
 */
using System.Collections.Generic;
using UnityEngine;
using BattleSceneScript;

public class BattleSceneViewerConfig : MonoBehaviour
{
    public AttackType m_AttackTypeShortRange;
    public AttackType m_AttackTypeLongRange;
    public AttackType m_AttackTypeSpecial;
    public AttackType m_AttackTypeSkill;

    private string m_BaseDataJsonText = null;
    private string m_BattleLogJsonText = null;
    public  string BattleLogJsonText
    {
        get { return m_BattleLogJsonText; }
    }
    
    void Awake()
    {
        // Debugクラスのデリゲート設定
        BattleSceneScript.Debug.getAttackType = getAttackType;
        
        // ビューワ用データを読込
        loadText(out m_BaseDataJsonText, "get_base_data");
        // setupBaseDataForJsonText reads m_BaseDataJsonText, so both loads have to run before it.
        loadText(out m_BattleLogJsonText, "report_battle_detail");
        
        setupBaseDataForJsonText();
    }
    
    private void loadText(out string text, string filename)
    {
        string assetPath = string.Format("Assets/Application/Viewer/{0}.txt", filename);
        // If the loaded object is not a TextAsset, the as cast yields null and reading text
        // throws.
        TextAsset textAsset = ResourceLoader.Load(assetPath) as TextAsset;
        text = textAsset.text;
    }
    
    private void setupBaseDataForJsonText()
    {
        GetBaseDataResponse resp = new GetBaseDataResponse();
        ServerSimpleJSON json = new ServerSimpleJSON(m_BaseDataJsonText, true);
        Dictionary<string, object> dic = json.parse();
        System.Collections.IEnumerator ie = resp.ParseResponse(dic);
        // ParseResponse is an iterator. Draining it with an empty loop runs it to completion at
        // once, so resp is filled before the DataContext setters read it.
        while (ie.MoveNext()) {}
        DataContext.SetMobileSuitBaseData(resp.monster);
        DataContext.SetMobileSuitSkillBaseData(resp.monster_skill);
        DataContext.SetPilotBaseData(resp.pilot);
        DataContext.SetPilotAbilityBaseData(resp.pilot_ability);
    }
    
    /// <summary>
    /// Returns the AttackType set on this component for each weapon type, and AttackType.None for
    /// any other value.
    /// </summary>
    private AttackType getAttackType(WeaponType weaponType)
    {
        switch (weaponType)
        {
        case WeaponType.ShortRange:
            { return m_AttackTypeShortRange; }
        case WeaponType.LongRange:
            { return m_AttackTypeLongRange; }
        case WeaponType.Special:
            { return m_AttackTypeSpecial; }
        case WeaponType.Skill:
            { return m_AttackTypeSkill; }
        default:
            { return AttackType.None; }
        }
    }
}

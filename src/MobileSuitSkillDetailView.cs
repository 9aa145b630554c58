/*
 * Fills the labels of a skill detail view from master data looked up by skill id, including the
 * localized type name and the name of the awake skill.
 */
using UnityEngine;

public class MobileSuitSkillDetailView : MonoBehaviour
{
    public UILabel m_SkillName;

    public UILabel m_SkillType;

    public UILabel m_SkillDescription;

    public UILabel m_SkillPercentage;

    public UILabel m_AwakeSkillName;

    public void Initialize(SSvMobileSuitSkill skill)
    {
        SSvMobileSuitSkillBaseData skillBaseData = DataContext.GetMobileSuitSkillBaseData(skill.id);
        // Shown when the skill has no awake skill (awake_id 0).
        string awakeSkillName = "-";
        if (skillBaseData.awake_id != 0)
        {
            SSvMobileSuitSkillBaseData awakeSkillBaseData = DataContext.GetMobileSuitSkillBaseData(skillBaseData.awake_id);
            awakeSkillName = awakeSkillBaseData.name;
        }

        m_SkillName.text = skillBaseData.name;
        m_SkillType.text = getSkillTypeName(skillBaseData.type);
        m_SkillDescription.text = skillBaseData.desc;
        // The rate is shown as a percentage, so 15 becomes "15%".
        m_SkillPercentage.text = skill.rate + "%";
        m_AwakeSkillName.text = awakeSkillName;
    }

    private static string getSkillTypeName(int type)
    {
        string unitSkilTypeName = string.Empty;

        // Maps types 1, 2 and 3 to localization keys; any other value looks up the key "none".
        switch (type)
        {
            // アクティブ
            case 1:
                unitSkilTypeName = "UNIT_SKILL_TYPE_ACTIVE";
                break;

            // パッシブ
            case 3:
                unitSkilTypeName = "UNIT_SKILL_TYPE_PASSIVE";
                break;

            // スタートアップ
            case 2:
                unitSkilTypeName = "UNIT_SKILL_TYPE_START_UP";
                break;

            default:
                unitSkilTypeName = "none";
                break;
        }

        return Localization.instance.Get(unitSkilTypeName);
    }
}

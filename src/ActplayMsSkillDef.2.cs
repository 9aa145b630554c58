using UnityEngine;

public partial class ActplayMsSkillDef
{
}

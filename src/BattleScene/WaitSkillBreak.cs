/*
 * Runs the group's skill-break wait motion through the Motion hook of ActionBaseMotion.
 */
namespace BattleScene
{
	public class WaitSkillBreak : ActionBaseMotion
	{
		public WaitSkillBreak(BattleSceneGroupMobileSuit group) : base(group)
		{
		}
		protected override void Motion(BattleSceneGroupMobileSuit group)
		{
			group.WaitSkillBreak();
		}
	}
}

/*
 * Plays a group's entry motion, telling Appear whether the group belongs to the player by
 * comparing its side with the scene's PlayerTeamSide.
 */
using UnityEngine;

namespace BattleScene
{
	/// <summary>
	/// 機体登場のモーションを設定する
	/// </summary>
	public class ActorAppear : ActionBaseMotion
	{
		// 機体の陣営
		private BattleSceneScript.TeamSide m_Side;

		public ActorAppear(BattleSceneGroupMobileSuit group, BattleSceneScript.TeamSide side) : base(group)
		{
			this.m_Side = side;
		}

		protected override void Motion(BattleSceneGroupMobileSuit group)
		{
			group.Appear(this.m_Side == this.Component.PlayerTeamSide);
		}
	}
}

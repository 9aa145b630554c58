/*
 * Passes the stored actor name to Component.SetActorName when the action starts.
 */
namespace BattleScene
{
	public class SetActor : ActionBase
	{
		private string m_ActorName = string.Empty;
		public SetActor(string actorName)
		{
			this.m_ActorName = actorName;
		}
		public override void Start()
		{
			Component.SetActorName(this.m_ActorName);
		}
	}
}

/// <summary>
/// Starts a group's attack move, playing "Group_MoveGo" for AttackGo and "Group_MoveReturn" for any
/// other type through the inherited StartMove.
/// </summary>
public class BattleSceneGroupMover : BattleSceneObjectMover
{
	public enum MoveType
	{
		AttackGo,
		AttackReturn
	}

	public void StartMove(MoveType moveType, UnityEngine.Vector3 from, UnityEngine.Vector3 to)
	{
		UnityEngine.AnimationState animationState;
		switch (moveType)
		{
		case MoveType.AttackGo:
			animationState = base.Animation["Group_MoveGo"];
			break;
		default:
			animationState = base.Animation["Group_MoveReturn"];
			break;
		}
		StartMove(animationState, from, to);
	}
}

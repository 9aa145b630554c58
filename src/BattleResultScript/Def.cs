/*
 * Formation slot bit masks and attack/defense sides. Posmask names no zero value, so a default
 * Posmask matches no member.
 */
namespace BattleResultScript
{
	public enum Posmask
	{
		// ポジションマスク（フォーメーション位置を表す）
		FrontLeft		= 1,
		FrontCenter		= 2,
		FrontRight		= 4,
		BackLeft		= 8,
		BackCenter		= 16,
		BackRight		= 32,
		LeftLeft		= FrontLeft + BackLeft,
		CenterCenter	= FrontCenter + BackCenter,
		RightRight		= FrontRight + BackRight,
		FrontCenterLeft	= FrontCenter + FrontLeft,
		FrontCenterRight	= FrontCenter + FrontRight,
		BackCenterLeft	= BackCenter + BackLeft,
		BackCenterRight	= BackCenter + BackRight,
	}
	
	public enum TeamSide
	{
		Attack		= 0,
		Defense		= 1,
	}
}

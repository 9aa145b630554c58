/*
 * Names a mobile suit as side tag, icon color, position tag, name color and the name from
 * BaseData, closed by "[-]".
 */
namespace BattleResultScript
{
	public class MobileSuit : Actor
	{
		public MobileSuit()
		{
			
		}
		
		public override string GetName ()
		{
			string name = string.Empty;
			// Any side other than Attack is tagged "[D]".
			string attackDefense = (Side == TeamSide.Attack ? "[A]" : "[D]");
			

			name = string.Format(
				"{0}{1}{2}{3}{4}[-]",
				attackDefense,
				DisplaySetting.GetIconColorString(Side),
				GetPosmaskName(),
				DisplaySetting.GetNameColorString(Side),
				BaseData.GetMobileSuitName(Id));
			
			return name;
		}
	}
}

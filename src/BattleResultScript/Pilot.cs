/*
 * Names a pilot as side tag, icon color, position tag, name color and the pilot name from
 * BaseData, closed by "[-]".
 */
namespace BattleResultScript
{
	public class Pilot : Actor
	{
		public Pilot()
		{
			
		}
		
		public override string GetName ()
		{
			string name = string.Empty;
			string attackDefense = (Side == TeamSide.Attack ? "[A]" : "[D]");
			
			name = string.Format(
				"{0}{1}{2}{3}{4}[-]",
				attackDefense,
				DisplaySetting.GetIconColorString(Side),
				GetPosmaskName(),
				DisplaySetting.GetNameColorString(Side),
				BaseData.GetPilotName(Id));
			
			return name;
		}
	}
}

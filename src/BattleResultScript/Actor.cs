/*
 * Holds the id, team side and position of one unit taken from a result line, fills them from text
 * tokens, and turns the position into a short bracketed tag that subclasses use to build display
 * names. Sentence handlers call the string setters first, and GetName then reads the stored
 * values.
 */
namespace BattleResultScript
{
	public abstract class Actor
	{
		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		private int m_Id;
		
		public TeamSide Side
		{
			get { return m_Side; }
			set { m_Side = value; }
		}
		private TeamSide m_Side;
		
		public Posmask Posmask
		{
			get { return m_Posmask; }
			set { m_Posmask = value; }
		}
		private Posmask m_Posmask;
		
		public abstract string GetName();
		
		public void SetId(string value)
		{
			// A token that does not parse as an int leaves the id at 0, because TryParse writes 0
			// to its out value on failure.
			int id;
			int.TryParse(value, out id);
			m_Id = id;
		}
		
		public void SetSide(string value)
		{
			int side = 0;
			if (int.TryParse(value, out side))
			{
				// Only Attack and Defense are stored; any other number, or text that does not
				// parse, keeps the previous side.
				switch ((TeamSide)side)
				{
				case TeamSide.Attack:
				case TeamSide.Defense:
					m_Side = (TeamSide)side;
					break;
				}
			}
		}
		
		public void SetPosmask(string value)
		{
			int posmask = 0;
			if (int.TryParse(value, out posmask))
			{
				// Numbers outside the thirteen listed positions are ignored, so the old posmask
				// stays.
				switch ((Posmask)posmask)
				{
				case Posmask.BackCenter:
				case Posmask.BackCenterLeft:
				case Posmask.BackCenterRight:
				case Posmask.BackLeft:
				case Posmask.BackRight:
				case Posmask.CenterCenter:
				case Posmask.FrontCenter:
				case Posmask.FrontCenterLeft:
				case Posmask.FrontCenterRight:
				case Posmask.FrontLeft:
				case Posmask.FrontRight:
				case Posmask.LeftLeft:
				case Posmask.RightRight:
					m_Posmask = (Posmask)posmask;
					break;
				}
			}
		}
		
		protected string GetPosmaskName()
		{
			string name = string.Empty;
			// Any posmask not listed below yields an empty string, so no position tag appears in
			// the name.
			switch (m_Posmask)
			{
			case Posmask.BackCenter:
				name = "[BC]";
				break;
			case Posmask.BackCenterLeft:
				name = "[LB]";
				break;
			case Posmask.BackCenterRight:
				name = "[RB]";
				break;
			case Posmask.BackLeft:
				name = "[BL]";
				break;
			case Posmask.BackRight:
				name = "[BR]";
				break;
			case Posmask.CenterCenter:
				name = "[CC]";
				break;
			case Posmask.FrontCenter:
				name = "[FC]";
				break;
			case Posmask.FrontCenterLeft:
				name = "[LF]";
				break;
			case Posmask.FrontCenterRight:
				name = "[RF]";
				break;
			case Posmask.FrontLeft:
				name = "[FL]";
				break;
			case Posmask.FrontRight:
				name = "[FR]";
				break;
			case Posmask.LeftLeft:
				name = "[LL]";
				break;
			case Posmask.RightRight:
				name = "[RR]";
				break;
			}		
			return name;
		}
	}
}

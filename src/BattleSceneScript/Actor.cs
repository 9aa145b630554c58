/*
 * Base for every participant named in battle log lines. It holds an id, a side and a position, and
 * fills them from text fields. Its color helpers wrap numbers and labels in the side's color
 * prefix from DisplaySetting, followed by a trailing [-]. Subclasses decide how names are looked
 * up and laid out, while the color helpers work the same for all of them.
 */
using UnityEngine;

namespace BattleSceneScript {
	public abstract class Actor {
		private int m_Id = 0;
		private TeamSide m_Side;
		private Posmask m_Posmask;

		public int Id { get { return m_Id; } set { m_Id = value; } }

		public TeamSide Side { get { return m_Side; } set { m_Side = value; } }

		public Posmask Posmask { get { return m_Posmask; } set { m_Posmask = value; } }

		/// <summary>
		/// TryParse writes straight into m_Id, so text that is not an integer leaves Id at 0 rather
		/// than at its previous value.
		/// </summary>
		public void SetId(string value) {
			if (int.TryParse(value, out m_Id) == false) {
			}
		}

		/// <summary>
		/// Only Attack and Defense are accepted; any other number, or text that is not a number,
		/// keeps the current side.
		/// </summary>
		public void SetSide(string value) {
			int n = 0;

			if (int.TryParse(value, out n)) {
				switch ((TeamSide)n) {
				case TeamSide.Attack:
				case TeamSide.Defense:
					m_Side = (TeamSide)n;
					break;

				default:
					break;
				}
			}
			else {
			}
		}

		/// <summary>
		/// Accepts only the thirteen listed positions; any other number or non-numeric text leaves
		/// the current position unchanged.
		/// </summary>
		public void SetPosmask(string value) {
			int n = 0;

			if (int.TryParse(value, out n)) {
				switch ((Posmask)n) {
				case Posmask.FrontLeft:
				case Posmask.FrontCenter:
				case Posmask.FrontCenterLeft:
				case Posmask.FrontRight:
				case Posmask.FrontCenterRight:
				case Posmask.BackLeft:
				case Posmask.LeftLeft:
				case Posmask.BackCenter:
				case Posmask.CenterCenter:
				case Posmask.BackCenterLeft:
				case Posmask.BackRight:
				case Posmask.RightRight:
				case Posmask.BackCenterRight:
					m_Posmask = (Posmask)n;
					break;

				default:
					break;
				}
			}
			else {
			}
		}

		/// <summary>
		/// Returns the bracketed short tag for the position, or an empty string when the position
		/// has none, so the displayed name simply loses its position prefix.
		/// </summary>
		protected string GetPosmaskName() {
			string name = string.Empty;

			switch (m_Posmask) {
			case Posmask.FrontLeft:
				name = "[FL]";
				break;
			case Posmask.FrontCenter:
				name = "[FC]";
				break;
			case Posmask.FrontRight:
				name = "[FR]";
				break;
			case Posmask.BackLeft:
				name = "[BL]";
				break;
			case Posmask.BackCenter:
				name = "[BC]";
				break;
			case Posmask.BackRight:
				name = "[BR]";
				break;
			case Posmask.LeftLeft:
				name = "[LL]";
				break;
			case Posmask.CenterCenter:
				name = "[CC]";
				break;
			case Posmask.RightRight:
				name = "[RR]";
				break;
			case Posmask.FrontCenterLeft:
				name = "[LF]";
				break;
			case Posmask.FrontCenterRight:
				name = "[RF]";
				break;
			case Posmask.BackCenterLeft:
				name = "[LB]";
				break;
			case Posmask.BackCenterRight:
				name = "[RB]";
				break;
			}

			return name;
		}

		/// <summary>
		/// Example: if the side's damage prefix is [ff0000], a value of 120 becomes [ff0000]120[-].
		/// </summary>
		public string GetDamageColorString(int value) {
			return string.Format("{0}{1}[-]", DisplaySetting.GetHpDamageColorString(Side), value);
		}

		public string GetHealColorString(int value) {
			return string.Format("{0}{1}[-]", DisplaySetting.GetHpHealColorString(Side), value);
		}

		public string GetBuffTypeColorString(BuffType type, string name) {
			return string.Format("{0}{1}[-]", DisplaySetting.GetBuffTypeColorString(Side, type), name);
		}

		public string GetSkillBuffTypeColorString(SkillBuffType type, string name) {
			return string.Format("{0}{1}[-]", DisplaySetting.GetSkillBuffTypeColorString(Side, type), name);
		}

		public string GetBuffValueColorString(float value, bool add) {
			return string.Format("{0}{1}[-]", DisplaySetting.GetBuffValueColorString(Side, add), value);
		}

		public abstract string GetName();
		public abstract string GetActorName();
		public abstract string GetSpecialWeaponName();
		public abstract string GetSkillName(int skillId);
	}
}

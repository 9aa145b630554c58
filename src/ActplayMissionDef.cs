/// <summary>
/// Declares integer identifiers as public constants, each value equal to the seven digits in its
/// name, so callers can compare or switch on a name instead of a bare number. Every value has one
/// layout: a leading digit of 1 or 2, then a three-digit middle group from 001 to 010, then a
/// three-digit last group that is either 001 to 006 or 090 to 094. The class holds no state and no
/// methods, so nothing here depends on the order of calls.
/// </summary>
public class ActplayMissionDef
{
	/// <summary>
	/// This is the only value whose lower six digits are all zero, and it has no leading-2
	/// counterpart in this class. Because these fields are const, C# copies their values into each
	/// referencing site when that code is built, so changing a value here means rebuilding code in
	/// other assemblies that uses it.
	/// </summary>
	public const int MS1000000 = 1000000;

	/// <summary>
	/// Each value is leading × 1,000,000 + middle × 1,000 + last. For 1001002, value / 1,000,000
	/// gives 1, (value / 1,000) % 1,000 gives 1, and value % 1,000 gives 2, so arithmetic on the
	/// number recovers all three groups.
	/// </summary>
	public const int MS1001001 = 1001001;

	public const int MS1001002 = 1001002;

	/// <summary>
	/// From middle group 002 upward, the leading-1 entries have six last groups, 001 to 006. Middle
	/// group 001 above has only 001 and 002.
	/// </summary>
	public const int MS1002001 = 1002001;

	public const int MS1002002 = 1002002;

	public const int MS1002003 = 1002003;

	public const int MS1002004 = 1002004;

	public const int MS1002005 = 1002005;

	public const int MS1002006 = 1002006;

	public const int MS1003001 = 1003001;

	public const int MS1003002 = 1003002;

	public const int MS1003003 = 1003003;

	public const int MS1003004 = 1003004;

	public const int MS1003005 = 1003005;

	public const int MS1003006 = 1003006;

	public const int MS1004001 = 1004001;

	public const int MS1004002 = 1004002;

	public const int MS1004003 = 1004003;

	public const int MS1004004 = 1004004;

	public const int MS1004005 = 1004005;

	public const int MS1004006 = 1004006;

	public const int MS1005001 = 1005001;

	public const int MS1005002 = 1005002;

	public const int MS1005003 = 1005003;

	public const int MS1005004 = 1005004;

	public const int MS1005005 = 1005005;

	public const int MS1005006 = 1005006;

	public const int MS1006001 = 1006001;

	public const int MS1006002 = 1006002;

	public const int MS1006003 = 1006003;

	public const int MS1006004 = 1006004;

	public const int MS1006005 = 1006005;

	public const int MS1006006 = 1006006;

	public const int MS1007001 = 1007001;

	public const int MS1007002 = 1007002;

	public const int MS1007003 = 1007003;

	public const int MS1007004 = 1007004;

	public const int MS1007005 = 1007005;

	public const int MS1007006 = 1007006;

	public const int MS1008001 = 1008001;

	public const int MS1008002 = 1008002;

	public const int MS1008003 = 1008003;

	public const int MS1008004 = 1008004;

	public const int MS1008005 = 1008005;

	public const int MS1008006 = 1008006;

	public const int MS1009001 = 1009001;

	public const int MS1009002 = 1009002;

	public const int MS1009003 = 1009003;

	public const int MS1009004 = 1009004;

	public const int MS1009005 = 1009005;

	public const int MS1009006 = 1009006;

	/// <summary>
	/// Middle group 010 is the highest. 1010006 is therefore the largest leading-1 value in the 001
	/// to 006 run.
	/// </summary>
	public const int MS1010001 = 1010001;

	public const int MS1010002 = 1010002;

	public const int MS1010003 = 1010003;

	public const int MS1010004 = 1010004;

	public const int MS1010005 = 1010005;

	public const int MS1010006 = 1010006;

	/// <summary>
	/// A second run with last groups 090 to 094 starts here, five values per middle group. It
	/// covers only middle groups 003 to 010, so no name ends in 1001090 or 1002090. Declaration
	/// order has no effect on values: 1003090 falls numerically between 1003006 and 1004001, even
	/// though it is declared after 1010006.
	/// </summary>
	public const int MS1003090 = 1003090;

	public const int MS1003091 = 1003091;

	public const int MS1003092 = 1003092;

	public const int MS1003093 = 1003093;

	public const int MS1003094 = 1003094;

	public const int MS1004090 = 1004090;

	public const int MS1004091 = 1004091;

	public const int MS1004092 = 1004092;

	public const int MS1004093 = 1004093;

	public const int MS1004094 = 1004094;

	public const int MS1005090 = 1005090;

	public const int MS1005091 = 1005091;

	public const int MS1005092 = 1005092;

	public const int MS1005093 = 1005093;

	public const int MS1005094 = 1005094;

	public const int MS1006090 = 1006090;

	public const int MS1006091 = 1006091;

	public const int MS1006092 = 1006092;

	public const int MS1006093 = 1006093;

	public const int MS1006094 = 1006094;

	public const int MS1007090 = 1007090;

	public const int MS1007091 = 1007091;

	public const int MS1007092 = 1007092;

	public const int MS1007093 = 1007093;

	public const int MS1007094 = 1007094;

	public const int MS1008090 = 1008090;

	public const int MS1008091 = 1008091;

	public const int MS1008092 = 1008092;

	public const int MS1008093 = 1008093;

	public const int MS1008094 = 1008094;

	public const int MS1009090 = 1009090;

	public const int MS1009091 = 1009091;

	public const int MS1009092 = 1009092;

	public const int MS1009093 = 1009093;

	public const int MS1009094 = 1009094;

	public const int MS1010090 = 1010090;

	public const int MS1010091 = 1010091;

	public const int MS1010092 = 1010092;

	public const int MS1010093 = 1010093;

	public const int MS1010094 = 1010094;

	/// <summary>
	/// Leading digit 2 repeats the same layout, but its middle group 001 has all six last groups,
	/// 001 to 006, where leading 1 has only two. Code that steps through middle and last groups
	/// should not assume both leading digits have the same set.
	/// </summary>
	public const int MS2001001 = 2001001;

	public const int MS2001002 = 2001002;

	public const int MS2001003 = 2001003;

	public const int MS2001004 = 2001004;

	public const int MS2001005 = 2001005;

	public const int MS2001006 = 2001006;

	public const int MS2002001 = 2002001;

	public const int MS2002002 = 2002002;

	public const int MS2002003 = 2002003;

	public const int MS2002004 = 2002004;

	public const int MS2002005 = 2002005;

	public const int MS2002006 = 2002006;

	public const int MS2003001 = 2003001;

	public const int MS2003002 = 2003002;

	public const int MS2003003 = 2003003;

	public const int MS2003004 = 2003004;

	public const int MS2003005 = 2003005;

	public const int MS2003006 = 2003006;

	public const int MS2004001 = 2004001;

	public const int MS2004002 = 2004002;

	public const int MS2004003 = 2004003;

	public const int MS2004004 = 2004004;

	public const int MS2004005 = 2004005;

	public const int MS2004006 = 2004006;

	public const int MS2005001 = 2005001;

	public const int MS2005002 = 2005002;

	public const int MS2005003 = 2005003;

	public const int MS2005004 = 2005004;

	public const int MS2005005 = 2005005;

	public const int MS2005006 = 2005006;

	public const int MS2006001 = 2006001;

	public const int MS2006002 = 2006002;

	public const int MS2006003 = 2006003;

	public const int MS2006004 = 2006004;

	public const int MS2006005 = 2006005;

	public const int MS2006006 = 2006006;

	public const int MS2007001 = 2007001;

	public const int MS2007002 = 2007002;

	public const int MS2007003 = 2007003;

	public const int MS2007004 = 2007004;

	public const int MS2007005 = 2007005;

	public const int MS2007006 = 2007006;

	public const int MS2008001 = 2008001;

	public const int MS2008002 = 2008002;

	public const int MS2008003 = 2008003;

	public const int MS2008004 = 2008004;

	public const int MS2008005 = 2008005;

	public const int MS2008006 = 2008006;

	public const int MS2009001 = 2009001;

	public const int MS2009002 = 2009002;

	public const int MS2009003 = 2009003;

	public const int MS2009004 = 2009004;

	public const int MS2009005 = 2009005;

	public const int MS2009006 = 2009006;

	public const int MS2010001 = 2010001;

	public const int MS2010002 = 2010002;

	public const int MS2010003 = 2010003;

	public const int MS2010004 = 2010004;

	public const int MS2010005 = 2010005;

	public const int MS2010006 = 2010006;

	/// <summary>
	/// The leading-2 run with last groups 090 to 094 again covers only middle groups 003 to 010,
	/// with five values each.
	/// </summary>
	public const int MS2003090 = 2003090;

	public const int MS2003091 = 2003091;

	public const int MS2003092 = 2003092;

	public const int MS2003093 = 2003093;

	public const int MS2003094 = 2003094;

	public const int MS2004090 = 2004090;

	public const int MS2004091 = 2004091;

	public const int MS2004092 = 2004092;

	public const int MS2004093 = 2004093;

	public const int MS2004094 = 2004094;

	public const int MS2005090 = 2005090;

	public const int MS2005091 = 2005091;

	public const int MS2005092 = 2005092;

	public const int MS2005093 = 2005093;

	public const int MS2005094 = 2005094;

	public const int MS2006090 = 2006090;

	public const int MS2006091 = 2006091;

	public const int MS2006092 = 2006092;

	public const int MS2006093 = 2006093;

	public const int MS2006094 = 2006094;

	public const int MS2007090 = 2007090;

	public const int MS2007091 = 2007091;

	public const int MS2007092 = 2007092;

	public const int MS2007093 = 2007093;

	public const int MS2007094 = 2007094;

	public const int MS2008090 = 2008090;

	public const int MS2008091 = 2008091;

	public const int MS2008092 = 2008092;

	public const int MS2008093 = 2008093;

	public const int MS2008094 = 2008094;

	public const int MS2009090 = 2009090;

	public const int MS2009091 = 2009091;

	public const int MS2009092 = 2009092;

	public const int MS2009093 = 2009093;

	public const int MS2009094 = 2009094;

	public const int MS2010090 = 2010090;

	public const int MS2010091 = 2010091;

	public const int MS2010092 = 2010092;

	public const int MS2010093 = 2010093;

	/// <summary>
	/// This is the largest value in the class: 2 × 1,000,000 + 10 × 1,000 + 94 = 2,010,094, which
	/// fits easily in an int.
	/// </summary>
	public const int MS2010094 = 2010094;
}

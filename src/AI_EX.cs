/// <summary>
/// Three consecutive negative codes, -1000 to -998, well below zero.
/// </summary>
public enum AI_EX
{
	SFT = -1000,
	HIT = -999,
	END = -998,
}

/// <summary>
/// Eight chat slots are indexed 0 to 7; MAX is their count, 8.
/// </summary>
public enum ACT_CHAT_ID
{
	CHAT_1,
	CHAT_2,
	CHAT_3,
	CHAT_4,
	CHAT_5,
	CHAT_6,
	CHAT_7,
	CHAT_8,
	MAX
}

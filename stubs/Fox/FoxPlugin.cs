// Stand-in for the F.O.X ad-measurement SDK (FoxPlugin): plain; it keeps nothing and sends nothing.
public static class FoxPlugin
{
	public static void addParameter(string name, string value)
	{
	}

	public static void sendLtv(int ltvId)
	{
	}
}

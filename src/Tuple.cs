/// <summary>
/// 組データ. The game's own tuples, used where the runtime it was written for had none: unlike
/// System.Tuple, the items can be reassigned (the data models update them in place). Being in the
/// global namespace, these are the Tuple the files see even where they import System.
/// </summary>
public class Tuple<T1, T2>
{
	public Tuple(T1 item1, T2 item2)
	{
		Item1 = item1;
		Item2 = item2;
	}

	public T1 Item1 { get; set; }
	public T2 Item2 { get; set; }
}

public class Tuple<T1, T2, T3>
{
	public Tuple(T1 item1, T2 item2, T3 item3)
	{
		Item1 = item1;
		Item2 = item2;
		Item3 = item3;
	}

	public T1 Item1 { get; set; }
	public T2 Item2 { get; set; }
	public T3 Item3 { get; set; }
}

public class Tuple<T1, T2, T3, T4>
{
	public Tuple(T1 item1, T2 item2, T3 item3, T4 item4)
	{
		Item1 = item1;
		Item2 = item2;
		Item3 = item3;
		Item4 = item4;
	}

	public T1 Item1 { get; set; }
	public T2 Item2 { get; set; }
	public T3 Item3 { get; set; }
	public T4 Item4 { get; set; }
}

public class Tuple<T1, T2, T3, T4, T5>
{
	public Tuple(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5)
	{
		Item1 = item1;
		Item2 = item2;
		Item3 = item3;
		Item4 = item4;
		Item5 = item5;
	}

	public T1 Item1 { get; set; }
	public T2 Item2 { get; set; }
	public T3 Item3 { get; set; }
	public T4 Item4 { get; set; }
	public T5 Item5 { get; set; }
}

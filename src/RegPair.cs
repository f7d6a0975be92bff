/// <summary>
/// Holds a key name with an integer value, both settable.
/// </summary>
public class RegPair
{
	public RegPair(string kn, int v)
	{
		KeyName = kn;
		Value = v;
	}

	public string KeyName { get; set; }

	public int Value { get; set; }
}

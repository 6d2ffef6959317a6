public class UnlockData
{
	public int UnlockValue;

	public UnlockData()
	{
		UnlockValue = CloudManager.Instance.ReadLocalKeyIntegerValue(StoreManager.UnlockKey, 0);
	}

	/// <summary>
	/// Unlocked wins: once either of the two is unlocked, so is the result.
	/// </summary>
	public UnlockData(UnlockData a, UnlockData b)
	{
		UnlockValue = a.UnlockValue != 0 || b.UnlockValue != 0 ? 1 : 0;
	}
}

using System;

public class SubscriptionData
{
	public int SubscriptionValue;

	public SubscriptionData()
	{
		SubscriptionValue = CloudManager.Instance.ReadLocalKeyIntegerValue(StoreManager.SubscriptionKey, 0);
	}

	/// <summary>
	/// Keeps the later subscription end day of the two.
	/// </summary>
	public SubscriptionData(SubscriptionData a, SubscriptionData b)
	{
		SubscriptionValue = Math.Max(a.SubscriptionValue, b.SubscriptionValue);
	}
}

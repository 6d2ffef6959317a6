/// <summary>
/// Exposes the store key held in GooglePublicKeys.PublicBase64.
/// </summary>
public static class StoreParameters
{
	public static string StoreKey
	{
		get { return GooglePublicKeys.PublicBase64; }
	}
}

/*
 * Exposes the running application's identifier as Application reports it.
 */
using UnityEngine;

public static class AppIdentifier
{
	public static string ApplicationIdentifier
	{
		get { return Application.identifier; }
	}
}

using System;

public static class TimeUtils
{
	// OLE automation day 0 is 1899-12-30 0h UTC.
	private const double OADateJD = 2415018.5;

	public static double GetNowJD()
	{
		return DateTime.UtcNow.ToOADate() + OADateJD;
	}

	public static double StartOfToday()
	{
		return DateTime.UtcNow.Date.ToOADate() + OADateJD;
	}
}

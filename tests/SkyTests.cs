/*
 * Checks sky objects and launch sites: site lookup by id and through a mission, and the unit
 * direction and far positions built from right ascension and declination. It also checks horizon
 * coordinates for an observer at latitude 40° and longitude 30°, using cases whose answers follow
 * from spherical astronomy.
 */
using Evrerel.Sky;
using Xunit;

public class SkyTests
{
	/// <summary>
	/// Converts degrees to radians, the unit in which the angles here are given.
	/// </summary>
	const double Degree = Math.PI / 180;

	[Fact]
	public void LaunchSitesAreFoundByIdAndByMission()
	{
		var sites = LaunchSitesProvider.Instance;
		// Ids 1 and 2 are known sites and 99 is not; a plain satellite yields no site.
		var site = sites.GetLaunchSiteById(1);
		Assert.Equal("Baikonur Cosmodrome", site.name);
		Assert.Equal(45.965, site.lat);
		Assert.Equal(63.305, site.lon);
		Assert.Null(sites.GetLaunchSiteById(99));
		Assert.Equal("Cape Canaveral", sites.GetLaunchSite(new MissionSolarObject { LaunchSiteID = 2 }).name);
		Assert.Null(sites.GetLaunchSite(new MissionSolarObject { LaunchSiteID = 99 }));
		Assert.Null(sites.GetLaunchSite(new SatelliteSolarObject()));
	}

	[Fact]
	public void CoordinatesMakeAUnitDirectionAndAFarPosition()
	{
		var satellite = new SatelliteSolarObject { ra = 1.2f, dec = -0.4f, magnitude = 3.5f };
		// The direction has length 1, position lies at fakeDistance along it, and realPosition
		// lies 5e7 along the same direction. The getters return the stored ra, dec and magnitude
		// whatever time or observer is passed.
		Assert.Equal(1, satellite.direction.magnitude, 9);
		Assert.Equal(satellite.fakeDistance, satellite.position.magnitude, 3);
		Assert.Equal(satellite.direction.y * 5e7, satellite.realPosition.y, 3);
		Assert.Equal(1.2f, satellite.GetRa(default));
		Assert.Equal(-0.4f, satellite.GetDec(default));
		Assert.Equal(3.5f, satellite.GetMagnitude(null, 0, null));
		Assert.Equal(1, satellite.TargetFov(default, 0));
	}

	[Fact]
	public void HorizonCoordinatesFollowTheObserver()
	{
		double jd = 2460000.3;
		var observer = new Navigator(40 * Degree, 30 * Degree);
		// Local sidereal time is the rotation angle at jd plus the observer's longitude. An object
		// whose right ascension equals it sits on the observer's meridian.
		double siderealTime = Navigator.RotationAngle(jd) + observer.longitude;

		var pole = new SatelliteSolarObject { dec = (float)(Math.PI / 2) };
		// The celestial pole stands as high above the horizon as the observer's latitude, 40°.
		Assert.Equal(40 * Degree, pole.GetAltitude(jd, observer), 5);

		var meridian = new SatelliteSolarObject { ra = (float)(siderealTime % (2 * Math.PI)), dec = (float)(10 * Degree) };
		// On the meridian at declination 10°, seen from latitude 40°, the object is due south
		// (azimuth π, counted from north) at altitude 90 − (40 − 10) = 60°. Its longitude is the
		// observer's 30°.
		Assert.Equal(Math.PI, meridian.GetAzimuth(jd, observer), 5);
		Assert.Equal(60 * Degree, meridian.GetAltitude(jd, observer), 5);
		Assert.Equal(30 * Degree, meridian.GetLongitude(jd, observer), 5);

		// A right ascension 90° past sidereal time gives an hour angle of −90°, so at declination
		// 0 the object sits on the horizon due east: azimuth π/2, altitude 0.
		var rising = new SatelliteSolarObject { ra = (float)((siderealTime + Math.PI / 2) % (2 * Math.PI)), dec = 0 };
		Assert.Equal(Math.PI / 2, rising.GetAzimuth(jd, observer), 5);
		Assert.Equal(0, rising.GetAltitude(jd, observer), 5);
	}

	[Fact]
	public void SatelliteCategoriesAreNamedAndComparedByInternalName()
	{
		var weather = new SatellitesCategory("Weather", "Weather");
		weather.satellites.Add(new SatelliteSolarObject());
		// The title appends "satellites" to the name except for Unknown. Equality depends only on
		// the first constructor argument, so changing the second still compares equal.
		Assert.Equal("Weather satellites", weather.Title);
		Assert.Equal("Unknown", new SatellitesCategory("Unknown", "Unknown").Title);
		Assert.True(weather.Equals(new SatellitesCategory("Weather", "Other")));
		Assert.False(weather.Equals(new SatellitesCategory("Navigation", "Weather")));
		Assert.False(weather.Equals(null));
		Assert.Single(weather.satellites);
	}
}

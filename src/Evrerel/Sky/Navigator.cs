/*
 * Places an Earth observer in world axes at a Julian date. The planet turns about Y, and the
 * observer's longitude and latitude give the zenith, the horizon frame and the planet-fixed axes
 * that SkyUtils needs for azimuth, altitude and longitude.
 */
using System;
using Evrerel.MathLib;

namespace Evrerel.Sky
{
    /// <summary>
    /// An observer on the Earth, which turns about world Y by its rotation angle.
    /// </summary>
    public class Navigator : INavigator
    {
        /// <summary>
        /// Latitude and longitude (radians, east positive).
        /// </summary>
        public double latitude;
        public double longitude;

        public Navigator(double latitude, double longitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
        }

        public static double RotationAngle(double JD)
        {
            // This is the Earth rotation angle in radians and is not reduced to 0-2π. At JD
            // 2451545.0 it is 2π·0.7790572732640, and it grows by one turn about every 0.99727
            // days.
            return 2 * Math.PI * (0.7790572732640 + 1.00273781191135448 * (JD - 2451545.0));
        }

        public Vector3D Up(double JD)
        {
            return SkyUtils.RaDecToWorld(RotationAngle(JD) + longitude, latitude);
        }

        public Rotation3D LookRotation(double JD)
        {
            double localAngle = RotationAngle(JD) + longitude;
            // East is the meridian direction turned a quarter turn along the equator, and north is
            // the zenith tilted a quarter turn toward the pole, so all three axes are orthogonal.
            return new Rotation3D(SkyUtils.RaDecToWorld(localAngle + Math.PI / 2, 0), Up(JD), SkyUtils.RaDecToWorld(localAngle, latitude + Math.PI / 2));
        }

        public Rotation3D PlanetLocalRotation(double JD)
        {
            double angle = RotationAngle(JD);
            // Planet x points to longitude 0 on the equator, y to the north pole, and z to 90°
            // east, so Longitude comes out positive eastward.
            return new Rotation3D(SkyUtils.RaDecToWorld(angle, 0), SkyUtils.RaDecToWorld(0, Math.PI / 2), SkyUtils.RaDecToWorld(angle + Math.PI / 2, 0));
        }
    }
}

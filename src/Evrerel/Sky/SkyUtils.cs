using System;
using Evrerel.MathLib;

namespace Evrerel.Sky
{
    public static class SkyUtils
    {
        /// <summary>
        /// The unit vector toward (ra, dec); world Y points to the celestial north pole.
        /// </summary>
        public static Vector3D RaDecToWorld(double ra, double dec)
        {
            return new Vector3D(Math.Cos(dec) * Math.Cos(ra), Math.Sin(dec), Math.Cos(dec) * Math.Sin(ra));
        }

        /// <summary>
        /// From north through east (0-2π); lookRotation is the horizon frame: east, up, north.
        /// </summary>
        public static double Azimuth(Vector3D direction, Rotation3D lookRotation)
        {
            Vector3D local = lookRotation.ToLocal(direction);
            double azimuth = Math.Atan2(local.x, local.z);
            return azimuth < 0 ? azimuth + 2 * Math.PI : azimuth;
        }

        public static double Altitude(Vector3D direction, Vector3D up)
        {
            return Math.Asin(Vector3D.Dot(direction, up));
        }

        /// <summary>
        /// The planet longitude under the object (-π~π).
        /// </summary>
        public static double Longitude(Vector3D direction, Rotation3D planetLocalRotation)
        {
            Vector3D local = planetLocalRotation.ToLocal(direction);
            return Math.Atan2(local.z, local.x);
        }
    }
}

/*
 * An abstract sky object. Subclasses give its positions as 3D vectors and implement right
 * ascension, declination, the horizon coordinates a navigator sees at a Julian date, a magnitude
 * that takes the Sun object, and a field of view.
 */
using Evrerel.MathLib;

namespace Evrerel.Sky
{
    public abstract class SkyObject
    {
        /// <summary>
        /// The setter is protected, so only subclasses place the object.
        /// </summary>
        public Vector3D position { get; protected set; }

        public Vector3D realPosition { get; protected set; }

        public abstract float GetRa(Vector3D from);

        public abstract float GetDec(Vector3D from);

        public abstract double GetAzimuth(double JD, INavigator navigator);

        public abstract double GetAltitude(double JD, INavigator navigator);

        public abstract double GetLongitude(double JD, INavigator navigator);

        public abstract float GetMagnitude(SkyObject sun, double JD, INavigator navigator);

        public abstract double TargetFov(Vector3D from, double JD);
    }
}

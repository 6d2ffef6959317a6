using Evrerel.MathLib;

namespace Evrerel.Sky
{
    public interface INavigator
    {
        /// <summary>
        /// The observer's horizon frame (east, up, north) in world axes.
        /// </summary>
        Rotation3D LookRotation(double JD);

        /// <summary>
        /// The observer's zenith.
        /// </summary>
        Vector3D Up(double JD);

        /// <summary>
        /// The planet-fixed axes in world axes.
        /// </summary>
        Rotation3D PlanetLocalRotation(double JD);
    }
}

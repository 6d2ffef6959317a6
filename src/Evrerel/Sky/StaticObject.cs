using Evrerel.MathLib;

namespace Evrerel.Sky
{
    public abstract class StaticObject : SkyObject
    {
        /// <summary>
        /// The right ascnsion (0-2π).
        /// </summary>
        protected float _ra;

        /// <summary>
        /// The declination (-π~π).
        /// </summary>
        protected float _dec;

        /// <summary>
        /// The distance (light-year).
        /// </summary>
        protected float _distance = 1;

        /// <summary>
        /// 星等
        /// </summary>
        [SQLite.PrimaryKey]
        public virtual float magnitude { get; set; }

        /// <summary>
        /// 其所在的星座。
        /// </summary>
        public string constellation { get; set; }

        /// <summary>
        /// Gets the direction.
        /// </summary>
        /// <value>The direction.</value>
        [SQLite.Ignore]
        public virtual Vector3D direction { get; protected set; }

        /// <summary>
        /// 赤经
        /// </summary>
        /// <value>The ra.</value>
        public virtual float ra
        {
            get => _ra;
            set
            {
                // Each coordinate setter rebuilds position, direction and realPosition together,
                // so the three must be kept in step if one setter changes.
                _ra = value;
                // Both coordinates are read back through the properties, so this setter must store
                // _ra first; otherwise the world position is rebuilt from the old value.
                position = SkyUtils.RaDecToWorld(ra, dec);
                direction = position.normalized;
                // Direction is taken before scaling, so it stays a unit vector while position is
                // pushed out to fakeDistance (5e7) whatever the stored distance is.
                position *= fakeDistance;
                realPosition = position;
            }
        }

        /// <summary>
        /// 赤纬
        /// </summary>
        /// <value>The dec.</value>
        public virtual float dec
        {
            get => _dec;
            set
            {
                _dec = value;
                position = SkyUtils.RaDecToWorld(ra, dec);
                direction = position.normalized;
                position *= fakeDistance;
                realPosition = position;
            }
        }

        public virtual float distance
        {
            get => _distance;
            set
            {
                _distance = value;
                // Only the stored value changes here; the rebuilt position uses fakeDistance, not
                // _distance, so changing distance leaves position and direction the same as
                // before.
                position = SkyUtils.RaDecToWorld(ra, dec);
                direction = position.normalized;
                position *= fakeDistance;
                realPosition = position;
            }
        }

        /// <summary>
        /// Gets the max distance to camera.
        /// </summary>
        /// <value>The distance to camera.</value>
        [SQLite.Ignore]
        public virtual double fakeDistance => 5e7;

        /// <summary>
        /// The object is fixed, so the stored right ascension is returned for any observer
        /// position.
        /// </summary>
        public override float GetRa(Vector3D from)
        {
            return _ra;
        }

        /// <summary>
        /// 相对于观测者的赤纬
        /// </summary>
        /// <returns>The dec.</returns>
        /// <param name="from">From.</param>
        public override float GetDec(Vector3D from)
        {
            return _dec;
        }

        /// <summary>
        /// 获取方位角
        /// </summary>
        /// <returns>The azimuth.</returns>
        /// <param name="JD">Jd.</param>
        /// <param name="navigator"></param>
        public override double GetAzimuth(double JD, INavigator navigator)
        {
            // Azimuth, altitude and longitude all use the cached unit direction, so they are only
            // current after ra or dec has been set.
            return SkyUtils.Azimuth(direction, navigator.LookRotation(JD));
        }

        /// <summary>
        /// Gets the altitude.
        /// </summary>
        /// <returns>The altitude.</returns>
        /// <param name="JD">Jd.</param>
        /// <param name="navigator"></param>
        public override double GetAltitude(double JD, INavigator navigator)
        {
            return SkyUtils.Altitude(direction, navigator.Up(JD));
        }

        /// <summary>
        /// Gets the longitude.
        /// </summary>
        /// <returns>The longitude.</returns>
        /// <param name="JD">Jd.</param>
        /// <param name="navigator"></param>
        public override double GetLongitude(double JD, INavigator navigator)
        {
            return SkyUtils.Longitude(direction, navigator.PlanetLocalRotation(JD));
        }

        /// <summary>
        /// The stored magnitude is returned unchanged, whatever the sun, time or observer.
        /// </summary>
        public override float GetMagnitude(SkyObject sun, double JD, INavigator navigator)
        {
            return magnitude;
        }

        /// <summary>
        /// The zoom used when focusing on this object, which subclasses can override; TargetFov
        /// returns it for any observer and time.
        /// </summary>
        public virtual double targetFov => 1;

        public override double TargetFov(Vector3D from, double JD)
        {
            return targetFov;
        }
    }
}

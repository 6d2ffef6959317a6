namespace Evrerel.MathLib
{
    /// <summary>
    /// A rotation given by the world directions of its local x, y and z axes.
    /// </summary>
    public struct Rotation3D
    {
        public Vector3D x;
        public Vector3D y;
        public Vector3D z;

        public Rotation3D(Vector3D x, Vector3D y, Vector3D z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// A world vector in this rotation's local axes.
        /// </summary>
        public Vector3D ToLocal(Vector3D world)
        {
            return new Vector3D(Vector3D.Dot(world, x), Vector3D.Dot(world, y), Vector3D.Dot(world, z));
        }
    }
}

/*
 * A static sky object used for satellites; it adds no members.
 */
namespace Evrerel.Sky
{
    public class SatelliteSolarObject : StaticObject
    {
    }
}

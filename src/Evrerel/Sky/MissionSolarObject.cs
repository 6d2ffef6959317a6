/*
 * A static sky object carrying the number of its launch site.
 */
namespace Evrerel.Sky
{
    public class MissionSolarObject : StaticObject
    {
        public int LaunchSiteID { get; set; }
    }
}

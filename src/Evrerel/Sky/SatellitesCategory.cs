/*
 * Groups satellite objects under a category that has an internal name and a localized display
 * title, and treats two categories as equal by name alone.
 */
using System.Collections.Generic;

namespace Evrerel.Sky
{
    public class SatellitesCategory
    {
        public string name;
        public string localizedName;

        public List<SatelliteSolarObject> satellites;
        public SatellitesCategory(string name, string localizedName)
        {
            this.name = name;
            this.localizedName = localizedName;

            satellites = new List<SatelliteSolarObject>();
        }

        public string Title
        {
            get
            {
                return Localization.Localize(localizedName, "name");
            }
        }

        /// <summary>
        /// Compares only name, case-sensitively; localizedName and the satellite lists play no
        /// part, and a null category is never equal.
        /// </summary>
        public bool Equals(SatellitesCategory category)
        {
            if (category == null)
                return false;

            return name.Equals(category.name);
        }
    }

}

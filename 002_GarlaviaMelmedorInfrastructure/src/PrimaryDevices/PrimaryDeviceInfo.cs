/*
 * Plain holder that pairs a primary device type with a display name and a category. The
 * parameterless constructor fills in the None type, an empty name and PdCategoryNone, while the
 * other constructor takes all three as given.
 */
using System;
using Garlavia.Melmedor.PrimaryDevice;

namespace Garlavia.Melmedor.Infrastructure.PrimaryDevices
{
    public class PrimaryDeviceInfo
    {
        public PrimaryDeviceInfo()
        {
            Type = PrimaryDeviceType.None;
            Name = "";
            Category = PrimaryDeviceCategory.PdCategoryNone;
        }

        public PrimaryDeviceInfo(PrimaryDeviceType type, string name, PrimaryDeviceCategory category)
        {
            Type = type;
            Name = name;
            Category = category;
        }

        public PrimaryDeviceCategory Category{ get; set; }

        public PrimaryDeviceType Type { get; set; }

        public string Name { get; set; }
    }
}

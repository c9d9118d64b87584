/*
 * Carries five generic float arguments and a maximum level for a primary device. All start at
 * zero, and PrimaryDeviceInitializer fills in only the ones a given device type uses.
 */
namespace Garlavia.Melmedor.Infrastructure.PrimaryDevices
{
    public class PrimaryDeviceParameters
    {
        public PrimaryDeviceParameters()
        {
            Arg1 = 0.0f;
            Arg2 = 0.0f;
            Arg3 = 0.0f;
            Arg4 = 0.0f;
            Arg5 = 0.0f;
            MaxLevel = 0.0f;
        }

        public float Arg1 { get; set; }
        public float Arg2 { get; set; }
        public float Arg3 { get; set; }
        public float Arg4 { get; set; }
        public float Arg5 { get; set; }
        public float MaxLevel { get; set; }
    }
}

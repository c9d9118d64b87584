/*
 * Defines the calculation kinds as an enum nested in a static class and maps each kind to a
 * localized display string taken from the resources.
 */
namespace Garlavia.Melmedor.Infrastructure.Data
{
    public static class DataCalcTypes
    {
        /// <summary>
        /// None is 0 and the rest follow in declaration order as 1 through 4, so casting a member
        /// to int yields those numbers.
        /// </summary>
        public enum DataCalcTypeId : int
        {
            None = 0,
            Average,
            Cummulative,
            Maximum,
            Minimum
        }

        public static string GetName(DataCalcTypeId dataCalcTypeId)
        {
            switch (dataCalcTypeId)
            {
                case DataCalcTypeId.None:
                    return Properties.Resources.Infrastructure_Data_DataCalcTypes_None;

                case DataCalcTypeId.Average:
                    return Properties.Resources.Infrastructure_Data_DataCalcTypes_Average;

                case DataCalcTypeId.Cummulative:
                    return Properties.Resources.Infrastructure_Data_DataCalcTypes_Cummulative;

                case DataCalcTypeId.Maximum:
                    return Properties.Resources.Infrastructure_Data_DataCalcTypes_Maximum;

                case DataCalcTypeId.Minimum:
                    return Properties.Resources.Infrastructure_Data_DataCalcTypes_Minimum;

                // Any value outside the five named members, such as an integer cast to the enum,
                // yields an empty string instead of throwing.
                default:
                    {
                        return string.Empty;
                    }
            }
        }
    }
}

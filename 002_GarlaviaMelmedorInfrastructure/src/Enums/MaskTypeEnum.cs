/*
 * Lists input mask kinds for numeric and byte entry. The TypeConverter attribute makes
 * MaskTypeEnumTypeConverter handle its conversions.
 */
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.TypeConverters;


namespace Garlavia.Melmedor.Infrastructure.Enums
{
    [TypeConverter(typeof(MaskTypeEnumTypeConverter))]
    public enum MaskTypeEnum
    {
        None,
        Float,
        PositiveFloat,
        Integer,
        PositiveInteger,
        Byte
    }
}

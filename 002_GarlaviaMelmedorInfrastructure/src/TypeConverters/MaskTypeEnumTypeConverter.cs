using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.Enums;

namespace Garlavia.Melmedor.Infrastructure.TypeConverters
{
    /// <summary>
    /// Converts MaskTypeEnum values to and from their member names, as XAML attributes give them.
    /// </summary>
    public class MaskTypeEnumTypeConverter : EnumConverter
    {
        public MaskTypeEnumTypeConverter()
            : base(typeof(MaskTypeEnum))
        {
        }
    }
}

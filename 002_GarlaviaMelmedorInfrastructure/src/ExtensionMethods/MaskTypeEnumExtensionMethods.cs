/*
 * Builds a regular-expression pattern string for a MaskTypeEnum value. The float patterns insert
 * the culture's decimal separator, None gives null, and a value with no case throws.
 */
using System;
using System.Globalization;
using Garlavia.Melmedor.Infrastructure.Enums;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Class contains MaskType-Enum Extension Methods
    /// </summary>
    public static class MaskTypeEnumExtensionMethods
    {
        /// <summary>
        /// Get maskstring for an enum element
        /// </summary>
        /// <param name="maskType">MaskTypeEnum element</param>
        /// <param name="culture">Culture for number format</param>
        /// <returns></returns>
        public static string GetMask(this MaskTypeEnum maskType, CultureInfo culture)
        {
            string mask;

            switch (maskType)
            {
                    case MaskTypeEnum.None:
                    mask = null;
                        break;
                    
                    case MaskTypeEnum.Float:
                    // The separator gets a backslash so that a '.' matches literally. With a '.'
                    // separator, the pattern accepts "-12.5", "12.", "-" and "" because every part
                    // is optional.
                    mask = @"^-?[0-9]*(?:\" + culture.NumberFormat.NumberDecimalSeparator + @"[0-9]*)?$";
                        break;
                    
                    case MaskTypeEnum.PositiveFloat:
                    mask = @"^[0-9]*(?:\" + culture.NumberFormat.NumberDecimalSeparator + @"[0-9]*)?$";
                        break;
                    
                    case MaskTypeEnum.Integer:
                    // The lazy *? before $ still has to reach the end of the text. It therefore
                    // matches the same strings as *, including the empty string and a lone minus
                    // sign.
                    mask = @"^-?[0-9]*?$";
                        break;
                    
                    case MaskTypeEnum.PositiveInteger:
                    mask = @"^[0-9]*?$";
                        break;
                    
                    case MaskTypeEnum.Byte:
                    // Accepts decimal text from 0 to 255, with leading zeros such as "007" allowed
                    // by the optional digits. "256" fails every branch.
                    mask = @"^([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])$";
                        break;
                    
                default:
                        // An undefined integer cast to the enum lands here rather than returning
                        // null.
                        throw new ArgumentOutOfRangeException("maskType");
            }

            return mask;
        }
    }
}

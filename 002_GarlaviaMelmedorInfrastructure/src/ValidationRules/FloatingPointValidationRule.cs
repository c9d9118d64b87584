/*
 * Accepts a bound value only if it is a string that parses as a double.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.ValidationRules
{
    public class FloatingPointValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if(value == null)
            {
                return new ValidationResult(false, "Null");
            }

            double x;
            // Because the type check is exact, a boxed number fails. Parsing uses the current
            // culture, not the cultureInfo argument.
            if(value.GetType()==typeof(string) && 
                double.TryParse((string)value, out x) )
            {
                return new ValidationResult(true, null);
            }

            return new ValidationResult(false, "Bad value");
        }
    }
}

/*
 * Validates a bound string as an email address in a WPF binding, with an option to accept an empty
 * value.
 */
using System.Windows.Controls;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Garlavia.Melmedor.Infrastructure.ValidationRules
{
    public class EmailAddressValidation : ValidationRule
    {
        #region default ctor ...
        public EmailAddressValidation()
        {
            // Empty input is rejected unless a caller sets this to false.
            InputRequired = true; 
        }
        #endregion

        #region public bool InputRequired ...
        /// <summary>
        /// Causes the validation logic to go and check for empty strings.
        /// </summary>
        public bool InputRequired
        {
            get;
            set;
        }
        #endregion



        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string test = (value as string);
            
            // Null, non-string values and empty text all reach this branch. When input is
            // required, they fall through to the invalid result.
            if (string.IsNullOrEmpty(test))
            {
                if (InputRequired == false)
                    return new ValidationResult(true, null);
            }
            else
            {
                // The pattern requires some text, an @, one or more dot-ended labels, and a final
                // label of two to four characters.
                var emailAddressTest = new Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");

                if(emailAddressTest.IsMatch(test))
                    return new ValidationResult(true, null);
            }

            return new ValidationResult(false, Properties.Resources.Infrastructure_ValidationRules_EmailAddressValidation_InvalidEmail);
        }
    }
}

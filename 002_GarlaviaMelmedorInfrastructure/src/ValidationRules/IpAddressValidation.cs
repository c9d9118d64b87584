using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.ValidationRules
{
    /// <summary>Validation Rule class for the IP Address.</summary>
    public class IpAddressValidation : ValidationRule
    {
        /// <summary>
        /// Initializes a new instance of the IpAddressValidation class.
        /// </summary>
        public IpAddressValidation()
        {
            // Input is required by default, as in EmailAddressValidation.
            InputRequired = true; 
        }

        /// <summary>
        /// Gets or sets a value indicating whether the InputRequired property. 
        /// </summary>
        public bool InputRequired
        {
            get;
            set;
        }

        /// <summary>Validate the IP Address.</summary>
        /// <param name="value">Boject to be cast as a string</param>
        /// <param name="cultureInfo">CultureInfo</param>
        /// <returns>An Validation object</returns>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                var ipAddressString = value as string;
                
                if (string.IsNullOrEmpty(ipAddressString))
                {
                    if (!InputRequired)
                    {
                        return new ValidationResult(true, null);
                    }
                }
                else
                {
                    System.Net.IPAddress ipAddress;
                    // IPAddress.TryParse accepts both IPv4 and IPv6 text. It also accepts
                    // shortened IPv4 forms such as "10.1".
                    if (System.Net.IPAddress.TryParse(ipAddressString, out ipAddress))
                    {
                        return new ValidationResult(true, null);
                    }
                }
            }
            catch
            {
                // something bad happened! Just return a false result
            }

            // The failure message comes from a resource whose key is under the e-mail validation
            // rule's name.
            return new ValidationResult(false, Properties.Resources.Infrastructure_ValidationRules_EmailAddressValidation_InvalidIPAddress);
        }
    }
}

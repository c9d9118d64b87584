/*
 * Maps an ApplicationSectionType value to its display name, looked up from the project's resource
 * strings so the text can follow the resource culture.
 */
using Garlavia.Melmedor.Infrastructure.Enums;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Class contains ApplicationSectionType-Enum Extension Methods
    /// </summary>
    public static class ApplicationSectionTypeExtension
    {
        /// <summary>
        ///     Get Name of ApplicationSectionType
        /// </summary>
        /// <param name="e">ApplicationSectionType</param>
        /// <returns></returns>
        public static string GetName(this ApplicationSectionType e)
        {
            switch (e)
            {
                case ApplicationSectionType.None:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_None;
                case ApplicationSectionType.Data:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Data;
                case ApplicationSectionType.Instrument:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Instrument;
                case ApplicationSectionType.LogViewer:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_LogViewer;
                case ApplicationSectionType.ProgramEditor:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_ProgramEditor;
                case ApplicationSectionType.Reports:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Reports;
            }

            // A value with no matching case, such as an integer cast to the enum that matches no
            // member, gives an empty string instead of throwing.
            return string.Empty;
        }
    }
}

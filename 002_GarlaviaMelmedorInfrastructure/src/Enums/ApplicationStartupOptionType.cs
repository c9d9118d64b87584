/*
 * Lists the startup choices: show the open menu, or go straight to a section.
 */
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Enums
{

    public enum ApplicationStartupOptionType
    {
        DisplayOpenMenu,
        GoToSection
    }
}

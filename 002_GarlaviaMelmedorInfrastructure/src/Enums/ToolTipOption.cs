/*
 * Two states for tool tips, hidden or visible; Hidden is zero and so the default.
 */
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Enums
{
    public enum ToolTipOption
    {
        Hidden,
        Visible
    }
}

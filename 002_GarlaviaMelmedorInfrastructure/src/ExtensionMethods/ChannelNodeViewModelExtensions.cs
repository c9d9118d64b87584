/*
 * Finds the data channel behind a channel node in the site/channel selector tree. It takes the
 * node's parent site, finds that site's entry in the measurements manager's channel map, and picks
 * the first channel there with the node's ChannelType. The manager is fetched once from the
 * service locator on first use, so the locator must be configured before that.
 */
using System.Linq;

using Microsoft.Practices.ServiceLocation;

using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Data;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    public static class ChannelNodeViewModelExtensions
    {
        static ChannelNodeViewModelExtensions()
        {
            MeasurementsManager = ServiceLocator.Current.GetInstance<IMeasurementsManager>();
        }

        private static IMeasurementsManager MeasurementsManager { get; set; }

        public static IDataChannel GetDataChannel(this ChannelNodeViewModel channelNode)
        {
            // Obtiene el site al que pertenece el canal
            var siteChannelNode = channelNode.Parent as SiteNodeViewModel;
            // Returns null when the parent is not a site node or the site has no source.
            if (siteChannelNode == null)
            {
                return null;
            }

            var site = siteChannelNode.Source;
            if (site == null)
            {
                return null;
            }

            // First throws InvalidOperationException when the site has no entry or no channel of
            // that type, unlike the null returns above.
            return MeasurementsManager.Channels
                .First(item =>
                {
                    return item.Key == site;
                })
                .Value
                .First(item =>
                {
                    return item.ChannelType == channelNode.ChannelType;
                });
        }
    }
}

using System;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    public partial class SiteNodeViewModel
    {
        /// <summary>
        /// A top-level node for one site; its channel nodes load when it is first expanded.
        /// </summary>
        public SiteNodeViewModel(SiteChannelSelectorViewModel owner, Site site, Action<NodeEventType, NodeViewModelBase> nodeEventHandler)
            : base(null, true, nodeEventHandler)
        {
            _owner = owner;
            Source = site;
        }
    }
}

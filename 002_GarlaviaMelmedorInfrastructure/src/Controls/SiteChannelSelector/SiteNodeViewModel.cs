using System.Linq;
using System.Text;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    public partial class SiteNodeViewModel : NodeViewModelBase
    {
        private readonly SiteChannelSelectorViewModel _owner;

        // Normally we would find our way by backtracking our parent's Owner, but we are top level so we are special and must ask for the owner directly
        // This overrides the base that navigates back through parents...
        public override SiteChannelSelectorViewModel Owner{get{return _owner;}}

        public Site Source { get; private set; }

        /// <summary>
        /// With no Source this gives an empty string, and InstrumentType below gives 0.
        /// </summary>
        public string SiteId{get{if (Source == null) return string.Empty; return Source.SiteId;}}

        public InstrumentType InstrumentType{get{if (Source == null) return 0; return (InstrumentType)Source.InstrumentTypeId;}}

        public string InstrumentTypeShortName{get{return InstrumentType.GetShortName();}}

        public string InstrumentSerialNumber{get{if (Source == null) return string.Empty; return Source.InstrumentSerialNumber;}}

        public string PortsSensorsString
        {
            get
            {
                if (Source == null)
                    return string.Empty;

                var portSensors = new StringBuilder();

                // Ports are listed in ascending port number, one per line, as
                // "PortNumber:SensorName", for example "2:name". Only ports with a connected
                // sensor whose value is above 1 are listed.
                foreach (var port in Source.Ports.OrderBy(p => p.PortNumber))
                    if (port.ConnectedSensor != null && (int)port.ConnectedSensor > 1)
                    {
                        if (portSensors.Length > 0)
                            portSensors.AppendLine();

                        portSensors.Append(string.Format("{0}:{1}", port.PortNumber, ((SensorType)port.ConnectedSensor).GetName()));
                    }

                return portSensors.ToString();
            }
        }

        /// <summary>
        /// The mode is read only at load time. Children already loaded stay until the owner
        /// rebuilds its nodes.
        /// </summary>
        protected override void LoadChildren()
        {
            // We only want to load children (ChannelNodeViewModels) if we are in Full Component mode...
            if (Owner.Mode != SiteSelectorMode.FullComponent)
                return;

            // Sort by the measurement ports (not the channel types)
            foreach (var cType in Source.MeasurementData.Select(x => x.ChannelTypeId).Distinct().OrderBy(c => ChannelPropertiesRecord.GetMeasurementPortNumber((ChannelType)c)))
                Children.Add(new ChannelNodeViewModel((ChannelType)cType, this, NodeEventHandler));
        }


    }
}

/*
 * Contract for an instrument driver. It exposes the ports it can use and the selected one, and its
 * connection state with property change notices. It also has Connect, Disconnect, a data download
 * dialog, and Dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.Comparables;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;

namespace Garlavia.Melmedor.Infrastructure.Drivers
{
    public interface IInstrument : IDisposable, INotifyPropertyChanged
    {
        ObservableCollection<CommunicationsPortComparable> AvailablePorts { get; }
        CommunicationsPortComparable SelectedPort { get; set; }
        ConnectState ConnectState { get; }
        string SiteId { get; }

        void Connect();
        void Disconnect();
        void ShowDownloadDataDialog(object owner, bool allowFileOpen);
    }

}

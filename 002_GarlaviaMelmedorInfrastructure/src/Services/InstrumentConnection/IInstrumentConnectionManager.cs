/*
 * Connects to an instrument through the driver chosen from DriverList as SelectedDriver. It
 * exposes the resulting instrument, state, site id and views with change notices, and must be
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;

namespace Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection
{
    public interface IInstrumentConnectionManager : INotifyPropertyChanged, IDisposable
    {
        IInstrument Instrument { get; }

        IList<IDriverInformation> DriverList { get; }

        IDriverInformation SelectedDriver { get; set; }

        ConnectState ConnectState { get; }

        string SiteId { get; }

        IInstrumentView InstrumentView { get; }

        IInstrumentToolsView InstrumentToolsView { get; }

        void Connect();
        void Disconnect();
    }

}

/*
 * A connect dialog settings view that tells, with change notices, through CanConnect whether a
 * connection may start.
 */
using System;
using System.ComponentModel;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.ConnectInstrument
{
    public interface IInstrumentConnectSettingsView
        : IDisposable, INotifyPropertyChanged
    {
        bool CanConnect { get; }
    }
}

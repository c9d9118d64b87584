/*
 * A connect dialog settings view model that raises SettingsChanged on edits, so a listener can ask
 * CanConnect again.
 */
using System;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.ConnectInstrument
{
    public interface IInstrumentConnectSettingsViewModel
    {
        event EventHandler<EventArgs> SettingsChanged;
        bool CanConnect();
    }
}

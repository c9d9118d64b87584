using System;

namespace Garlavia.Melmedor.Infrastructure.Drivers
{
    /// <summary>
    /// A driver's instrument tools view, exported under the driver's InstrumentToolsViewName.
    /// </summary>
    public interface IInstrumentToolsView : IDisposable
    {
    }
}

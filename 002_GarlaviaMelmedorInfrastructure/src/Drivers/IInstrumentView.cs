using System;

namespace Garlavia.Melmedor.Infrastructure.Drivers
{
    /// <summary>
    /// A driver's instrument view, exported under the driver's InstrumentViewName.
    /// </summary>
    public interface IInstrumentView : IDisposable
    {
    }
}

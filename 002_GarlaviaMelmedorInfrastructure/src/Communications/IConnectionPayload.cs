using System;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.Communications
{
    /// <summary>
    /// Interface to implement fir a connection process. 
    /// </summary>
    public interface IConnectionPayload
    {
        /// <summary>
        /// Each connection attempt reports the instrument type and, when it fails, the exception;
        /// Exception is null on success.
        /// </summary>
        InstrumentType InstrumentType { get; }

        Exception Exception { get; }
    }

}

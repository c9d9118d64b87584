/*
 * Pairs an instrument type with an optional exception as an IConnectionPayload; the parameterless
 * constructor defaults to InstrumentType.FAST, and the exception constructor chains through the
 * instrument one.
 */
using Garlavia.Melmedor.DataModel;
using System;

namespace Garlavia.Melmedor.Infrastructure.Communications
{
    public class ConnectionPayloadBase : IConnectionPayload
    {
        #region Properties

        public InstrumentType InstrumentType { get; set; }
        public Exception Exception { get; set; }

        #endregion

        #region Methods

        public ConnectionPayloadBase() : this(InstrumentType.FAST) { }

        public ConnectionPayloadBase(InstrumentType instrumentType)
        {
            this.InstrumentType = instrumentType;
        }

        public ConnectionPayloadBase(InstrumentType instrumentType, Exception exception)
            : this(instrumentType)
        {
            this.Exception = exception;
        }


        #endregion



    }
}

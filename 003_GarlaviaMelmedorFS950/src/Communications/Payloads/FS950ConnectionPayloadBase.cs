/*
 * Base for the FS950 payloads: both constructors tag the payload with the FS950 instrument type,
 * and the second also records a failure's exception.
 */
using System;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Communications;

namespace Garlavia.Melmedor.FS950.Communications.Payloads
{
    public class FS950ConnectionPayloadBase : ConnectionPayloadBase 
    {
        public FS950ConnectionPayloadBase() : base(InstrumentType.FS950) {}

        public FS950ConnectionPayloadBase(Exception exception) : this()
        {
            this.Exception = exception;
        }
    }
}

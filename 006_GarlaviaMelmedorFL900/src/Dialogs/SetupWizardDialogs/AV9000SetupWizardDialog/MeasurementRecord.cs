/*
 * Holds one level reading as a measurement number paired with its raw level in inches, both fixed
 * by the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    public class MeasurementRecord
    {
        public MeasurementRecord(int measurementNumber, float rawLevelInches)
        {
            MeasurementNumber = measurementNumber;
            RawLevelInches = rawLevelInches;
        }

        public int MeasurementNumber { get; private set; }
        /// <summary>
        /// Only the constructor assigns these, and the private setters keep each record unchanged
        /// after it is created.
        /// </summary>
        public float RawLevelInches { get; private set; }
    }
}

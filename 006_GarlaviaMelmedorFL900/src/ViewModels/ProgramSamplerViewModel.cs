/*
 * Exposes the sampler pacing settings of an IProgrammingData to bindings: the pacing interval, the
 * flow source and the flow unit. Fixed choice lists are built once in the constructor, and the
 * selected items are found by matching list entries against the current programming data values.
 * Setters write straight through to the programming data. A weak property-changed listener, added
 * in the constructor and removed in Dispose, relays changes in the programming data as
 * notifications for the matching bound properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.FL900.Converters;

using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.FL900.ViewModels
{
	public class ProgramSamplerViewModel : ViewModelBase
	{
		private readonly ILoggerFacade _logger;
		private readonly ICommonDialogService _commonDialog;

    //
    // Constructor
    //
    public ProgramSamplerViewModel (IProgrammingData programmingData)
    {
      // Get service locator references
      _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
      _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

      // Save properties
      ProgrammingData = programmingData;

			// Build the Sampler Pacing Source list
			SamplerPacingFlowSourceList = new List<SamplerPacingFlowSourceComparable>();
      // Adds one flow source choice for each byte value from 0 through 4, giving five entries in
      // ascending order.
      for (Byte x = 0; x < 5; x++)
      {
        SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(x));
      }

			// Build the Sampler Pacing Flow Unit list
      SamplerPacingFlowUnitList = new List<MeasurementUnitComparable>();
      // Adds one unit choice for each entry in FlowVolumeUnitList, in that list's order, so the
      // choices shown follow that list.
      foreach (TNBLUnits.eNBLUnitID unitID in TNBLDataParamTypes.FlowVolumeUnitList)
      {
        SamplerPacingFlowUnitList.Add(new MeasurementUnitComparable(unitID));
			}

      // Register for property changed notification
      PropertyChangedEventManager.AddListener(ProgrammingData, this, String.Empty);
		}

    //
    // Overrides
    //
    protected override void Dispose (Boolean disposing)
    {
      if (!Disposed && disposing)
      {
        // Unregister for property changed notification
        PropertyChangedEventManager.RemoveListener(ProgrammingData, this, String.Empty);
      }

      // Perform any shared dispose
      base.Dispose(disposing);
    }

    public override Boolean ReceiveWeakEvent(Type managerType, Object sender, EventArgs e)
    {
      // Dispatch the event
      PropertyChangedEventArgs propertyEventArgs = e as PropertyChangedEventArgs;
      // Only property-changed events are handled; any other event type is reported as not handled.
      if (propertyEventArgs == null)
      {
        return false;
      }

      // Check for the programming data sender
      if (!(sender is IProgrammingData))
      {
        // Events from any sender other than the programming data are also reported as not handled.
        return false;
			}

			// Check if the change event occurred on a specific property.
      // Send notifications for any UI controls that may have changed.
      switch (propertyEventArgs.PropertyName)
      {
        // A null or empty property name means every property may have changed, so it is passed on
        // unchanged and bindings re-read all of this view model's properties.
        case null:
        case "":
          OnPropertyChanged(propertyEventArgs.PropertyName);
          break;
        case "SamplerPacingFlowSource":
          OnPropertyChanged("SelectedSamplerPacingFlowSource");
          break;
        // VolumeUserUnit is derived from SamplerPacingUnit, so a unit change has to refresh both
        // bindings.
        case "SamplerPacingUnit":
          OnPropertyChanged("SelectedSamplerPacingFlowUnit");
          OnPropertyChanged("VolumeUserUnit");
          break;
        case "SamplerPacingInterval":
						OnPropertyChanged("SamplerPacingInterval");
          break;
      }

			// Event was handled
      return true;
    }

    //
    // Internal properties
    //
    public IProgrammingData ProgrammingData { get; private set; }

    //
    // Bindable properties
    //
    public MeasurementUnitType VolumeBaseUnit
    {
      get { return MeasurementUnitType.LiquidVolume; }
    }
    public MeasurementUnitType VolumeUserUnit
    {
      // The unit type follows the programming data's pacing unit, so it changes whenever the unit
      // changes.
      get { return MeasurementUnitConverter.GetUnitType(ProgrammingData.SamplerPacingUnit); }
    }
    public Double SamplerPacingInterval
    {
      get { return ProgrammingData.SamplerPacingInterval; }
      set
      {
        ProgrammingData.SamplerPacingInterval = value;

        OnPropertyChanged("SamplerPacingInterval");
      }
    }
    //
    public List<SamplerPacingFlowSourceComparable> SamplerPacingFlowSourceList { get; private set; }
    public SamplerPacingFlowSourceComparable SelectedSamplerPacingFlowSource
    {
      // When the stored flow source matches none of the five choices, FirstOrDefault returns null
      // and nothing is shown as selected.
      get { return SamplerPacingFlowSourceList.Where(x => x.FlowSource == ProgrammingData.SamplerPacingFlowSource).FirstOrDefault(); }
      // No notification is raised here; the change is relayed back through ReceiveWeakEvent as
      // "SamplerPacingFlowSource".
      set { ProgrammingData.SamplerPacingFlowSource = value.FlowSource; }
    }
    public List<MeasurementUnitComparable> SamplerPacingFlowUnitList { get; private set; }
    public MeasurementUnitComparable SelectedSamplerPacingFlowUnit
    {
      get { return SamplerPacingFlowUnitList.Where(x => x.MeasurementUnit == ProgrammingData.SamplerPacingUnit).FirstOrDefault(); }
      set
      {
        // A new unit also changes the derived unit type, so bindings re-read VolumeUserUnit and
        // the interval together with the new unit.
        ProgrammingData.SamplerPacingUnit = value.MeasurementUnit;

        OnPropertyChanged("VolumeUserUnit");
        OnPropertyChanged("SamplerPacingInterval");
      }
    }
  }
}

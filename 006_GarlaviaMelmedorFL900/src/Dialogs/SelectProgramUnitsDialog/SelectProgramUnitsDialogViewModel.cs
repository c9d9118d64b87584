using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.SelectProgramUnitsDialog
{
    /// <summary>
    /// Backs the modal unit picker. Each selection is stored as a unit enum and mapped back onto
    /// the matching list entry, so the caller can read the chosen units after the dialog closes.
    /// </summary>
    public class SelectProgramUnitsDialogViewModel : ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SelectProgramUnitsDialogViewModel class.
        /// </summary>
        public SelectProgramUnitsDialogViewModel()
        {
            // Cached locale for string operations
            this._enUSCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");

            // Cache app services
            this._logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            // Setup the level units list
            {
                // The three lists are filled once here, in the order GetUnitList returns, and are
                // never changed afterwards.
                this.LevelUnitList = new List<MeasurementUnitComparable>();
                TNBLUnits.eNBLUnitID[] unitList = TNBLDataParamTypes.GetUnitList(TNBLDataParamTypes.eDataParamID.eRawData_LevelValue);
                foreach (var unit in unitList)
                {
                    this.LevelUnitList.Add(new MeasurementUnitComparable(unit));
                }
            }

            // Setup the velocity units list
            {
                this.VelocityUnitList = new List<MeasurementUnitComparable>();
                TNBLUnits.eNBLUnitID[] unitList = TNBLDataParamTypes.GetUnitList(TNBLDataParamTypes.eDataParamID.eRawData_VelocityValue);
                foreach (var unit in unitList)
                {
                    this.VelocityUnitList.Add(new MeasurementUnitComparable(unit));
                }
            }

            // Setup the flow units list
            {
                this.FlowUnitList = new List<MeasurementUnitComparable>();
                TNBLUnits.eNBLUnitID[] unitList = TNBLDataParamTypes.GetUnitList(TNBLDataParamTypes.eDataParamID.eRawData_FlowValue);
                foreach (var unit in unitList)
                {
                    this.FlowUnitList.Add(new MeasurementUnitComparable(unit));
                }
            }

            this._logger.Log("SelectProgramUnitsDialogViewModel created successfully.", Category.Debug, Priority.None);
        }

        #endregion

        #region Data Bindings - Level

        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }
        public MeasurementUnitComparable SelectedLevelUnit
        {
            // Returns the list's own instance so a bound selector finds it by reference. Returns
            // null when the stored unit has no entry in the list.
            get { return this.LevelUnitList.Where(x => x.MeasurementUnit == _selectedLevelUnit).FirstOrDefault(); }
            set
            {
                // Only the enum is kept, so value must not be null. Any object carrying a listed
                // unit selects that list's entry.
                this._selectedLevelUnit = value.MeasurementUnit;
                this.OnPropertyChanged("SelectedLevelUnit");
            }
        }

        #endregion

        #region Data Bindings - Velocity

        public List<MeasurementUnitComparable> VelocityUnitList { get; private set; }
        public MeasurementUnitComparable SelectedVelocityUnit
        {
            get { return this.VelocityUnitList.Where(x => x.MeasurementUnit == _selectedVelocityUnit).FirstOrDefault(); }
            set
            {
                this._selectedVelocityUnit = value.MeasurementUnit;
                this.OnPropertyChanged("SelectedVelocityUnit");
            }
        }

        #endregion

        #region Data Bindings - Flow

        public List<MeasurementUnitComparable> FlowUnitList { get; private set; }
        public MeasurementUnitComparable SelectedFlowUnit
        {
            get { return this.FlowUnitList.Where(x => x.MeasurementUnit == _selectedFlowUnit).FirstOrDefault(); }
            set
            {
                this._selectedFlowUnit = value.MeasurementUnit;
                this.OnPropertyChanged("SelectedFlowUnit");
            }
        }

        #endregion

        #region Ok Command

        public ICommand OkCommand
        {
            get { return this._okCommand ?? (this._okCommand = new DelegateCommand(this.OkExecute)); }
        }

        /// <summary>
        /// Each selected unit must resolve to a list entry here, because DisplayNameShort is read
        /// from all three.
        /// </summary>
        private void OkExecute()
        {
            this._logger.Log(
                string.Format(this._enUSCulture, "SelectProgramUnitsDialogViewModel.OkExecute(). Level: {0}, Velocity: {1}, Flow: {2}",
                    this.SelectedLevelUnit.DisplayNameShort,
                    this.SelectedVelocityUnit.DisplayNameShort,
                    this.SelectedFlowUnit.DisplayNameShort), Category.Debug, Priority.None);

            // Note we do not set properties in FL900Model because this is traditional modal dialog usage
            // and the dialog result can be read after closing - if OK was pressed dialog doesn't auto close
            // so main view can read the dialog result and set new units - if canceled, the result is False so
            // we don't apply any new units.

            // Close dialog
            this.DoCloseWindow();
        }

        #endregion

        #region Private Members
        
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;
        private readonly System.IFormatProvider _enUSCulture;

        // Garlavia.Melmedor.Modbus API uses an enum for unit selection
        private TNBLUnits.eNBLUnitID _selectedLevelUnit;
        private TNBLUnits.eNBLUnitID _selectedVelocityUnit;
        private TNBLUnits.eNBLUnitID _selectedFlowUnit;

        // Commands
        private ICommand _okCommand;

        #endregion
    }
}

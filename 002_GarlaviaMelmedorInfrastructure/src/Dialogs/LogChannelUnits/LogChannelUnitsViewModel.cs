/*
 * View model for a dialog that chooses display units per data channel. The constructor copies,
 * from the measurements manager, each channel whose type offers more than one unit into a
 * ChannelUnits row holding its current unit and the choices; the view edits those rows. Save
 * writes each row's unit type back to its channel and closes. Cancel closes without writing, so
 * edits held only in the rows are dropped.
 */
using System.Collections.Generic;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.LogChannelUnits
{
    public class LogChannelUnitsViewModel : ActiveViewModelBase
    {
        #region Saving Settings

        private DelegateCommand _saveSettingsCommand;

        #endregion

        #region Cancel Command

        private DelegateCommand _cancelSettingsCommand;

        #endregion
        
        public IMeasurementsManager MeasurementsManager { get; set; }

        public List<ChannelUnits> ProposedChannelUnits { get; set; }

        public override string ViewName
        {
            get
            {
                return Properties.Resources.Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_TitleBar_Text;
            }
        }

        public LogChannelUnitsViewModel()
        {
            // Resolved through the service locator, so IMeasurementsManager must be registered
            // before this view model is created.
            MeasurementsManager = ServiceLocator.Current.GetInstance<IMeasurementsManager>();

            ProposedChannelUnits = new List<ChannelUnits>();

            // The channel's DisplayUnits is a unit type, and Unit.UnitsByType maps it to the Unit
            // object that the combo box lists; SaveSettings maps it back through
            // MeasurementUnitType.
            foreach (var site in MeasurementsManager.Channels.Keys)
            {
                foreach (var dataChannel in MeasurementsManager.Channels[site])
                {
                    var availableUnits = dataChannel.ChannelType.GetAvailableUnits();
                    if (availableUnits.Count > 1)
                    {
                        // only channels that have more than one eligible unit are in the list
                        // (all others are already locked in)
                        ProposedChannelUnits.Add(new ChannelUnits
                            {
                                DataChannel = dataChannel,
                                DisplayUnits = Unit.UnitsByType[dataChannel.DisplayUnits],
                                AvailableUnits = availableUnits
                            });
                    }
                }
            }
        }

        public DelegateCommand SaveSettingsCommand
        {
            get
            {
                // Created on first access and cached, so the view binds to one command instance;
                // its can-execute check always returns true.
                return _saveSettingsCommand ?? (_saveSettingsCommand = new DelegateCommand(
                                                  SaveSettings, SaveSettingsCanExecute));
            }
        }

        private bool SaveSettingsCanExecute()
        {
            return true;
        }

        private void SaveSettings()
        {
            foreach (var proposedChannelUnit in ProposedChannelUnits)
            {
                // Every row is written back, changed or not, as the chosen Unit's
                // MeasurementUnitType.
                proposedChannelUnit.DataChannel.DisplayUnits = proposedChannelUnit.DisplayUnits.MeasurementUnitType; 
            }

            // The window closes only after all rows have been written.
            DoCloseWindow();
        }

        public DelegateCommand CancelSettingsCommand
        {
            get
            {
                // Cached like the save command; cancelling writes nothing back to the channels.
                return _cancelSettingsCommand ?? (_cancelSettingsCommand = new DelegateCommand(
                                                  CancelSettings, CancelSettingsCanExecute));
            }
        }

        private bool CancelSettingsCanExecute()
        {
            return true;
        }

        private void CancelSettings()
        {
            // just close 
            DoCloseWindow();
        }

        /// <summary>
        /// One editable row: the channel, the unit chosen in the view, and the units offered.
        /// DisplayUnits is set by the view's selection handler and read by SaveSettings.
        /// </summary>
        public class ChannelUnits
        {
            public IDataChannel DataChannel { get; set; }
            public Unit DisplayUnits { get; set; }
            public IList<Unit> AvailableUnits { get; set; }
        }
    }
}

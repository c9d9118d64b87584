/*
 * Wizard page where the user types a level they measured, in a unit they pick for the sensor port.
 * The constructor picks that port's SensorPortManager from the wizard's programming data and
 * builds the list of units a main level channel can use. MeasuredLevel reads and writes
 * UserMeasuredLevel on the shared wizard data. SelectedLevelUnit reads and writes the port's
 * LevelUnit. The page counts as valid only once the level reaches 0.01, and otherwise it shows an
 * error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;


namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    public class MeasuredLevelViewModel : WizardPageViewModelBase
    {
        private string _errorMessage;

        public MeasuredLevelViewModel( SetupWizardViewModelBase owner, IWizardData setupWizardData )
            : base( owner )
        {
            SetupWizardData = setupWizardData;

            // PortNumber 1 to 4 selects the matching PortNSensor manager. Any other value throws
            // InvalidDataException, so the page cannot be built for an unknown port.
            var portNum = SetupWizardData.PortNumber;
            switch ( portNum )
            {
                case 1:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port1Sensor;
                    break;
                case 2:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port2Sensor;
                    break;
                case 3:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port3Sensor;
                    break;
                case 4:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port4Sensor;
                    break;
                default:
                    throw new InvalidDataException( "Invalid Port Number" );
            }

            // The list is built once here. SelectedLevelUnit finds its item by comparing this list
            // with PortInfo.LevelUnit.
            LevelUnitList = new List<MeasurementUnitComparable>();
            foreach ( var unitID in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.LevelMain) )
            {
                LevelUnitList.Add( new MeasurementUnitComparable( unitID ) );
            }
        }

        private IWizardData SetupWizardData { get; set; }
        public SensorPortManager PortInfo { get; set; }

        public float MeasuredLevel
        {
            get { return SetupWizardData.UserMeasuredLevel; }
            set
            {
                // A new value whose difference from the stored one is smaller than
                // ProgrammingData.FloatModifiedCheck counts as unchanged. It is dropped without
                // storing it or raising a change notification.
                if ( Math.Abs( SetupWizardData.UserMeasuredLevel - value ) <
                     ProgrammingData.FloatModifiedCheck )
                    return;
                SetupWizardData.UserMeasuredLevel = value;
                OnPropertyChanged( "MeasuredLevel" );
            }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                // Plain string equality, so the same text assigned again raises no notification.
                if ( _errorMessage == value )
                    return;
                _errorMessage = value;
                OnPropertyChanged( "ErrorMessage" );
            }
        }


        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }
        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                // FirstOrDefault yields null when the port's LevelUnit is not among the main level
                // units, which leaves the selection empty.
                return LevelUnitList.Where( x => x.MeasurementUnit == PortInfo.LevelUnit ).FirstOrDefault();
            }
            set
            {
                // The value is dereferenced directly, so a null selection throws. The
                // notifications let the unit label and the displayed level refresh for the new
                // unit.
                PortInfo.LevelUnit = value.MeasurementUnit;
                OnPropertyChanged( "LevelUserUnit" );
                OnPropertyChanged( "LevelUserUnitText" );
                OnPropertyChanged( "MeasuredLevel" );
            }
        }

        /// <summary>
        /// Fixed at MillimetersWater, whatever unit the port has selected. LevelUserUnit below is
        /// the part that follows the selection.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                return MeasurementUnitType.MillimetersWater;
            }
        }
        public MeasurementUnitType LevelUserUnit
        {
            get
            {
                // Converted from PortInfo.LevelUnit on every read, so it changes as soon as
                // SelectedLevelUnit is set.
                return MeasurementUnitConverter.GetUnitType( PortInfo.LevelUnit );
            }
        }
        public string LevelUserUnitText
        {
            get { return MeasurementUnitTypeExtensions.GetShortName( LevelUserUnit ); }
        }

        public override bool IsValid()
        {
            // Anything below 0.01 fails, including zero and negative values. For example, 0.005
            // sets the error text and returns false, while 0.01 passes.
            if ( this.MeasuredLevel < 0.01F )
            {
                ErrorMessage = Resources.FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelViewModel_ErrorMsg;
                return false;
            }
            return true;
        }
    }
}

/*
 * PrimaryDeviceViewModelBase binds to one of a programming data set's four sensor port managers,
 * chosen by port number. It exposes that port's flow settings and its level, velocity and flow
 * units. MeasurementUnitConverter converts between the port's stored unit values and
 * MeasurementUnitType, in both directions. Change notifications from the port manager arrive
 * through a weak listener and are re-raised under this view model's property names. Dispose
 * removes the listener.
 */
using System;
using System.ComponentModel;
using System.Windows;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
    public abstract class PrimaryDeviceViewModelBase : ViewModelBase
    {
        #region  Fields (1)

        /// <summary>
        /// Set once in the constructor and shared with derived classes; every unit property reads
        /// and writes through it.
        /// </summary>
        protected readonly SensorPortManager _portInfo;

        #endregion  Fields

        #region  Constructors (1)

        protected PrimaryDeviceViewModelBase( IProgrammingData programmingData , int portNumber )
        {
            // Only ports 1 to 4 are accepted. A port number of 0 or 5, for example, throws
            // ArgumentException before any listener is registered.
            switch ( portNumber )
            {
                case 1 :
                    _portInfo = programmingData.Port1Sensor;
                    break;
                case 2 :
                    _portInfo = programmingData.Port2Sensor;
                    break;
                case 3 :
                    _portInfo = programmingData.Port3Sensor;
                    break;
                case 4 :
                    _portInfo = programmingData.Port4Sensor;
                    break;
                default :
                    throw new ArgumentException( "Invalid Port Number" );
            }

            // Captured once here; ReceiveWeakEvent does not refresh it.
            FlowSettings = _portInfo.FlowSettings;

            // The empty filter listens to every property of the port manager, and Dispose removes
            // this same registration.
            PropertyChangedEventManager.AddListener( _portInfo , this , string.Empty );
        }

        #endregion  Constructors

        /// <summary>
        ///    Gets the flow settings for this port.
        /// </summary>
        public FlowSettings FlowSettings { get; private set; }

        /// <summary>
        /// The base units are fixed constants; only the user units are stored on the port.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.Inches; } }

        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType( _portInfo.LevelUnit ); }
            set
            {
                // The converter is overloaded to map each way: it reads the port value into a
                // MeasurementUnitType and writes a MeasurementUnitType back as the port value.
                _portInfo.LevelUnit = MeasurementUnitConverter.GetUnitType( value );
                // Only LevelUserUnit is raised here. LevelUserUnitText refreshes only if the port
                // manager reports LevelUnit back.
                OnPropertyChanged( "LevelUserUnit" );
            }
        }

        public string LevelUserUnitText { get { return LevelUserUnit.GetShortName(); } }

        public MeasurementUnitType VelocityBaseUnit { get { return MeasurementUnitType.FeetPerSecond; } }

        public MeasurementUnitType VelocityUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType( _portInfo.VelocityUnit ); }
            set
            {
                _portInfo.VelocityUnit = MeasurementUnitConverter.GetUnitType( value );
                // A null name tells bindings that every property changed, so the Text property
                // refreshes along with everything else.
                OnPropertyChanged( null );
            }
        }

        public string VelocityUserUnitText { get { return VelocityUserUnit.GetShortName(); } }

        public MeasurementUnitType FlowBaseUnit { get { return MeasurementUnitType.CubicFeetPerSecond; } }

        public MeasurementUnitType FlowUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType( _portInfo.FlowUnit ); }
            set
            {
                _portInfo.FlowUnit = MeasurementUnitConverter.GetUnitType( value );
                OnPropertyChanged( null );
            }
        }

        public string FlowUserUnitText { get { return FlowUserUnit.GetShortName(); } }

        /// <summary>
        /// The listener is removed only when disposing explicitly, and base.Dispose runs in every
        /// case.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( !Disposed )
            {
                if ( disposing )
                {
                    PropertyChangedEventManager.RemoveListener( _portInfo , this , string.Empty );
                }
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Returns true for any PropertyChanged from a SensorPortManager, even for names it does
        /// not forward. It returns false for other senders or other argument types.
        /// </summary>
        public override bool ReceiveWeakEvent( Type managerType , object sender , EventArgs e )
        {
            PropertyChangedEventArgs ea = e as PropertyChangedEventArgs;
            if ( ea == null )
            {
                return false;
            }

            if ( ( sender is SensorPortManager ) == false )
            {
                return false;
            }

            string propertyName = ea.PropertyName;

            switch ( propertyName )
            {
                // A whole-object change from the port is passed on as a whole-object change here.
                case null :
                case "" :
                    OnPropertyChanged( null );
                    break;
                // Each port unit change raises both the unit and its matching Text property,
                // because the Text is derived from the unit.
                case "LevelUnit" :
                    OnPropertyChanged( "LevelUserUnit" );
                    OnPropertyChanged( "LevelUserUnitText" );
                    break;
                case "VelocityUnit" :
                    OnPropertyChanged( "VelocityUserUnit" );
                    OnPropertyChanged( "VelocityUserUnitText" );
                    break;
                case "FlowUnit" :
                    OnPropertyChanged( "FlowUserUnit" );
                    OnPropertyChanged( "FlowUserUnitText" );
                    break;
            }

            return true;
        }
    }
}

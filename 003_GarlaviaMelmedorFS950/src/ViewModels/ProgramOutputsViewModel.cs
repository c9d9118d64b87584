/*
 * Presents a program's output settings to bound views by wrapping the shared IProgrammingData
 * object instead of keeping its own copy. Each digital output and AC relay, internal and Io9000,
 * is exposed as an Enable/Disable pair of booleans. Both members of a pair read and write the same
 * flag in ProgrammingData.DigitalOutputSettings. Analog outputs are shown through OutputView
 * controls that are built on first use. The constructor subscribes to ProgrammingData's
 * PropertyChanged through a weak event manager, ReceiveWeakEvent turns those changes into
 * notifications for the view, and Dispose removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels
{
    /// <summary>
    /// Implements IDataErrorInfo only to report no errors. All real state lives in ProgrammingData,
    /// and the private fields below are caches that the getters overwrite on read.
    /// </summary>
    public class ProgramOutputsViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Resolved from the global service locator at construction, not passed in through the
        /// constructor.
        /// </summary>
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Analog output views created lazily. Each one is built on the first read of its property,
        /// and the same instance is returned afterwards, so the view keeps one control per output.
        /// </summary>
        private UserControl _analogInternal1Control;
        private UserControl _analogInternal2Control;
        private UserControl _analogInternal3Control;
        /// <summary>
        /// Cached copies of the Enable/Disable flags. The Disable fields start true, so before any
        /// getter runs each output reads as disabled. Every getter that assigns one of these fields
        /// overwrites it with the current value from DigitalOutputSettings, so the settings object,
        /// not these fields, holds the actual state.
        /// </summary>
        private bool _internalDigital1Enable;
        private bool _internalDigital1Disable = true;
        private bool _internalDigital2Enable;
        private bool _internalDigital2Disable = true;
        private bool _internalAcRelay1Enable;
        private bool _internalAcRelay1Disable = true;
        private bool _internalAcRelay2Enable;
        private bool _internalAcRelay2Disable = true;
        /// <summary>
        /// Same lazy-cache pattern as the internal analog controls, applied to the three Io9000
        /// analog outputs.
        /// </summary>
        private UserControl _analogIo90001Control;
        private UserControl _analogIo90002Control;
        private UserControl _analogIo90003Control;
        /// <summary>
        /// Io9000 counterparts of the internal flags above: four digital outputs and four AC
        /// relays, with the same starting values.
        /// </summary>
        private bool _io9000Digital1Enable;
        private bool _io9000Digital2Enable;
        private bool _io9000Digital3Enable;
        private bool _io9000Digital4Enable;
        private bool _io9000Digital1Disable = true;
        private bool _io9000Digital2Disable = true;
        private bool _io9000Digital3Disable = true;
        private bool _io9000Digital4Disable = true;
        private bool _io9000AcRelay1Enable;
        private bool _io9000AcRelay2Enable;
        private bool _io9000AcRelay3Enable;
        private bool _io9000AcRelay4Enable;
        private bool _io9000AcRelay1Disable = true;
        private bool _io9000AcRelay2Disable = true;
        private bool _io9000AcRelay3Disable = true;
        private bool _io9000AcRelay4Disable = true;

        /// <summary>
        /// The caller supplies the settings object. ProgrammingData has a private setter that is
        /// assigned only here, so the view model never swaps it for another instance.
        /// </summary>
        public ProgramOutputsViewModel(IProgrammingData programmingData)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            ProgrammingData = programmingData;
            // ProgrammingData must be assigned before this call because it is the event source. An
            // empty property name subscribes to changes of every property.
            // PropertyChangedEventManager holds this listener weakly, so the settings object does
            // not keep the view model alive. The matching removal is in Dispose.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, String.Empty);
        }

        public IProgrammingData ProgrammingData { get; private set; }

        /// <summary>
        /// Index 0 with true selects the first internal analog output. The Io9000 controls further
        /// down pass the same indexes 0 to 2 with false.
        /// </summary>
        public UserControl AnalogInternal1Control
        {
            get { return _analogInternal1Control ?? (_analogInternal1Control = new AnalogInputs.OutputView(ProgrammingData, 0, true)); }
        }

        public UserControl AnalogInternal2Control
        {
            get { return _analogInternal2Control ?? (_analogInternal2Control = new AnalogInputs.OutputView(ProgrammingData, 1, true)); }
        }

        public UserControl AnalogInternal3Control
        {
            get { return _analogInternal3Control ?? (_analogInternal3Control = new AnalogInputs.OutputView(ProgrammingData, 2, true)); }
        }

        /// <summary>
        /// Inverse of IsInternalDigital1Enable over the same flag. Example: with
        /// IsInternalDigitalOutput1Enabled true, the getter returns false and caches false, and
        /// setting this property to true writes false into the settings. Only this property's name
        /// is raised, not the name of its Enable partner.
        /// </summary>
        public bool IsInternalDigital1Disable
        {
            get { return _internalDigital1Disable = !ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput1Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput1Enabled = !value;
                OnPropertyChanged("IsInternalDigital1Disable");
            }
        }

        /// <summary>
        /// The getter reads the flag and refreshes the cache in one expression, so a following set
        /// compares against the value the view last read.
        /// </summary>
        public bool IsInternalDigital1Enable
        {
            get { return _internalDigital1Enable = ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput1Enabled; }
            set
            {
                // Skips the write and the notification when the new value equals the cache.
                // Disable setters change the flag without touching this cache, so the comparison
                // is against the last value read through this getter, not necessarily the current
                // flag.
                if (_internalDigital1Enable == value)
                {
                    return;
                }
                _internalDigital1Enable = value;
                ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput1Enabled = value;
                OnPropertyChanged("IsInternalDigital1Enable");
            }
        }

        public bool IsInternalDigital2Disable
        {
            get { return _internalDigital2Disable = !ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput2Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput2Enabled = !value;
                OnPropertyChanged("IsInternalDigital2Disable");
            }
        }

        public bool IsInternalDigital2Enable
        {
            get { return _internalDigital2Enable = ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput2Enabled; }
            set
            {
                if (_internalDigital2Enable == value)
                {
                    return;
                }
                _internalDigital2Enable = value;
                ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput2Enabled = value;
                OnPropertyChanged("IsInternalDigital2Enable");
            }
        }

        /// <summary>
        /// Same read-refresh and guarded-write pattern as the digital outputs, applied to internal
        /// AC relay 1.
        /// </summary>
        public bool InternalAcRelay1Enable
        {
            get { return _internalAcRelay1Enable = ProgrammingData.DigitalOutputSettings.IsInternalAcRelay1Enabled; }
            set
            {
                if (_internalAcRelay1Enable == value)
                {
                    return;
                }
                _internalAcRelay1Enable = value;
                ProgrammingData.DigitalOutputSettings.IsInternalAcRelay1Enabled = value;
                OnPropertyChanged("InternalAcRelay1Enable");
            }
        }

        public bool InternalAcRelay1Disable
        {
            get { return _internalAcRelay1Disable = !ProgrammingData.DigitalOutputSettings.IsInternalAcRelay1Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsInternalAcRelay1Enabled = !value;
                OnPropertyChanged("InternalAcRelay1Disable");
            }
        }

        public bool InternalAcRelay2Enable
        {
            get { return _internalAcRelay2Enable = ProgrammingData.DigitalOutputSettings.IsInternalAcRelay2Enabled; }
            set
            {
                if (_internalAcRelay2Enable == value)
                {
                    return;
                }
                _internalAcRelay2Enable = value;
                ProgrammingData.DigitalOutputSettings.IsInternalAcRelay2Enabled = value;
                OnPropertyChanged("InternalAcRelay2Enable");
            }
        }

        /// <summary>
        /// Unlike its siblings, this getter computes the value without writing
        /// _internalAcRelay2Disable. That field is set only by ReceiveWeakEvent and Clear.
        /// </summary>
        public bool InternalAcRelay2Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsInternalAcRelay2Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsInternalAcRelay2Enabled = !value;
                OnPropertyChanged("InternalAcRelay2Disable");
            }
        }

        /// <summary>
        /// Index 0 with false builds the first Io9000 analog output view, mirroring
        /// AnalogInternal1Control.
        /// </summary>
        public UserControl AnalogIo90001Control
        {
            get { return _analogIo90001Control ?? (_analogIo90001Control = new AnalogInputs.OutputView(ProgrammingData, 0, false)); }
        }

        public UserControl AnalogIo90002Control
        {
            get { return _analogIo90002Control ?? (_analogIo90002Control = new AnalogInputs.OutputView(ProgrammingData, 1, false)); }
        }

        public UserControl AnalogIo90003Control
        {
            get { return _analogIo90003Control ?? (_analogIo90003Control = new AnalogInputs.OutputView(ProgrammingData, 2, false)); }
        }

        /// <summary>
        /// The Io9000 Disable getters return the inverted flag directly without caching it. The
        /// setter writes the inverse into DigitalOutputSettings and raises only this property's
        /// name.
        /// </summary>
        public bool IsIo9000Digital1Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput1Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput1Enabled = !value;
                OnPropertyChanged("IsIo9000Digital1Disable");
            }
        }

        /// <summary>
        /// Same guarded write as the internal Enable properties. The equality check uses
        /// _io9000Digital1Enable, which every read of this getter refreshes from the settings.
        /// </summary>
        public bool IsIo9000Digital1Enable
        {
            get { return _io9000Digital1Enable = ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput1Enabled; }
            set
            {
                if (_io9000Digital1Enable == value)
                {
                    return;
                }
                _io9000Digital1Enable = value;
                ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput1Enabled = value;
                OnPropertyChanged("IsIo9000Digital1Enable");
            }
        }

        public bool IsIo9000Digital2Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput2Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput2Enabled = !value;
                OnPropertyChanged("IsIo9000Digital2Disable");
            }
        }

        public bool IsIo9000Digital2Enable
        {
            get { return _io9000Digital2Enable = ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput2Enabled; }
            set
            {
                if (_io9000Digital2Enable == value)
                {
                    return;
                }
                _io9000Digital2Enable = value;
                ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput2Enabled = value;
                OnPropertyChanged("IsIo9000Digital2Enable");
            }
        }

        public bool IsIo9000Digital3Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput3Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput3Enabled = !value;
                OnPropertyChanged("IsIo9000Digital3Disable");
            }
        }

        public bool IsIo9000Digital3Enable
        {
            get { return _io9000Digital3Enable = ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput3Enabled; }
            set
            {
                if (_io9000Digital3Enable == value)
                {
                    return;
                }
                _io9000Digital3Enable = value;
                ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput3Enabled = value;
                OnPropertyChanged("IsIo9000Digital3Enable");
            }
        }

        public bool IsIo9000Digital4Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput4Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput4Enabled = !value;
                OnPropertyChanged("IsIo9000Digital4Disable");
            }
        }

        public bool IsIo9000Digital4Enable
        {
            get { return _io9000Digital4Enable = ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput4Enabled; }
            set
            {
                if (_io9000Digital4Enable == value)
                {
                    return;
                }
                _io9000Digital4Enable = value;
                ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput4Enabled = value;
                OnPropertyChanged("IsIo9000Digital4Enable");
            }
        }

        /// <summary>
        /// The Io9000 AC relays follow the same Enable/Disable scheme, with one
        /// DigitalOutputSettings flag for each of relays 1 to 4.
        /// </summary>
        public bool Io9000AcRelay1Enable
        {
            get { return _io9000AcRelay1Enable = ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay1Enabled; }
            set
            {
                if (_io9000AcRelay1Enable == value)
                {
                    return;
                }
                _io9000AcRelay1Enable = value;
                ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay1Enabled = value;
                OnPropertyChanged("Io9000AcRelay1Enable");
            }
        }

        public bool Io9000AcRelay1Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay1Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay1Enabled = !value;
                OnPropertyChanged("Io9000AcRelay1Disable");
            }
        }

        public bool Io9000AcRelay2Enable
        {
            get { return _io9000AcRelay2Enable = ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay2Enabled; }
            set
            {
                if (_io9000AcRelay2Enable == value)
                {
                    return;
                }
                _io9000AcRelay2Enable = value;
                ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay2Enabled = value;
                OnPropertyChanged("Io9000AcRelay2Enable");
            }
        }

        public bool Io9000AcRelay2Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay2Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay2Enabled = !value;
                OnPropertyChanged("Io9000AcRelay2Disable");
            }
        }

        public bool Io9000AcRelay3Enable
        {
            get { return _io9000AcRelay3Enable = ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay3Enabled; }
            set
            {
                if (_io9000AcRelay3Enable == value)
                {
                    return;
                }
                _io9000AcRelay3Enable = value;
                ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay3Enabled = value;
                OnPropertyChanged("Io9000AcRelay3Enable");
            }
        }

        public bool Io9000AcRelay3Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay3Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay3Enabled = !value;
                OnPropertyChanged("Io9000AcRelay3Disable");
            }
        }

        public bool Io9000AcRelay4Enable
        {
            get { return _io9000AcRelay4Enable = ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay4Enabled; }
            set
            {
                if (_io9000AcRelay4Enable == value)
                {
                    return;
                }
                _io9000AcRelay4Enable = value;
                ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay4Enabled = value;
                OnPropertyChanged("Io9000AcRelay4Enable");
            }
        }

        public bool Io9000AcRelay4Disable
        {
            get { return !ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay4Enabled; }
            set
            {
                ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay4Enabled = !value;
                OnPropertyChanged("Io9000AcRelay4Disable");
            }
        }

        /// <summary>
        /// Both IDataErrorInfo members return null, which WPF validation treats as no error for the
        /// object and for every property.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// The binding engine calls this with a property name. Returning null means that property
        /// has no validation error.
        /// </summary>
        public string this[string columnName]
        {
            get { return null; }
        }

        /// <summary>
        /// The listener is removed only on an explicit dispose and only while the base class
        /// reports that disposal has not yet run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!base.Disposed)
            {
                if (disposing)
                {
                    // Must use the same source, listener and empty name as the AddListener call in
                    // the constructor, or the subscription is not removed.
                    PropertyChangedEventManager.RemoveListener(ProgrammingData, this, String.Empty);
                }
            }
            // Runs on every call, including repeated ones; the base class applies its own repeat
            // check.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Weak event callback from PropertyChangedEventManager. Returning false tells the manager
        /// the event was not handled. True is returned for any property change from an
        /// IProgrammingData, even when the name matches no case.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;
            // Events that are not property changes are rejected before the sender is checked.
            if (args == null)
            {
                return false;
            }
            if (!(sender is IProgrammingData))
            {
                return false;
            }

            // Only three property names trigger work. Changes to any other ProgrammingData
            // property are accepted but ignored.
            switch (args.PropertyName)
            {
                // Relays the change under the same name, so bindings on the pass-through
                // IsModelTypeAdvanced property re-read it.
                case "IsModelTypeAdvanced":
                    OnPropertyChanged(args.PropertyName);
                    break;
                // Matched by exact string, so the sender must raise this name with this exact
                // spelling and casing.
                case "ProgramOutPutSettings":
                    // Read once, so every check below uses the same settings object.
                    DigitalOutputSettings outputSettings = ProgrammingData.DigitalOutputSettings;
                    // For each flag, one branch sets the Enable cache to true and the other sets
                    // the Disable cache to true; neither branch sets the opposite field to false.
                    // Example: with internal digital output 1 enabled, _internalDigital1Enable
                    // becomes true and _internalDigital1Disable keeps whatever value it held.
                    if (outputSettings.IsInternalDigitalOutput1Enabled)
                    {
                        _internalDigital1Enable = true;
                    }
                    else
                    {
                        _internalDigital1Disable = true;
                    }
                    if (outputSettings.IsInternalDigitalOutput2Enabled)
                    {
                        _internalDigital2Enable = true;
                    }
                    else
                    {
                        _internalDigital2Disable = true;
                    }
                    if (outputSettings.IsInternalAcRelay1Enabled)
                    {
                        _internalAcRelay1Enable = true;
                    }
                    else
                    {
                        _internalAcRelay1Disable = true;
                    }
                    if (outputSettings.IsInternalAcRelay2Enabled)
                    {
                        _internalAcRelay2Enable = true;
                    }
                    else
                    {
                        _internalAcRelay2Disable = true;
                    }
                    if (outputSettings.IsIo9000DigitalOutput1Enabled)
                    {
                        _io9000Digital1Enable = true;
                    }
                    else
                    {
                        _io9000Digital1Disable = true;
                    }
                    if (outputSettings.IsIo9000DigitalOutput2Enabled)
                    {
                        _io9000Digital2Enable = true;
                    }
                    else
                    {
                        _io9000Digital2Disable = true;
                    }
                    if (outputSettings.IsIo9000DigitalOutput3Enabled)
                    {
                        _io9000Digital3Enable = true;
                    }
                    else
                    {
                        _io9000Digital3Disable = true;
                    }
                    if (outputSettings.IsIo9000DigitalOutput4Enabled)
                    {
                        _io9000Digital4Enable = true;
                    }
                    else
                    {
                        _io9000Digital4Disable = true;
                    }
                    if (outputSettings.IsIo9000AcRelay1Enabled)
                    {
                        _io9000AcRelay1Enable = true;
                    }
                    else
                    {
                        _io9000AcRelay1Disable = true;
                    }
                    if (outputSettings.IsIo9000AcRelay2Enabled)
                    {
                        _io9000AcRelay2Enable = true;
                    }
                    else
                    {
                        _io9000AcRelay2Disable = true;
                    }
                    if (outputSettings.IsIo9000AcRelay3Enabled)
                    {
                        _io9000AcRelay3Enable = true;
                    }
                    else
                    {
                        _io9000AcRelay3Disable = true;
                    }
                    if (outputSettings.IsIo9000AcRelay4Enabled)
                    {
                        _io9000AcRelay4Enable = true;
                    }
                    else
                    {
                        _io9000AcRelay4Disable = true;
                    }
                    // Raised by name before the catch-all notification below.
                    OnPropertyChanged("IsModelTypeAdvanced");
                    // A null property name tells WPF bindings that all properties changed. Every
                    // Enable/Disable getter then runs again and re-syncs its cache from the
                    // settings.
                    OnPropertyChanged((string)null);
                    break;
                // Clear resets only the Disable caches. The notification that follows makes the
                // getters re-read the actual flags.
                case "AnalogsClear":
                    Clear();
                    OnPropertyChanged((string)null);
                    break;
            }
            // Reached for every property change from an IProgrammingData, whether a case handled
            // it or not.
            return true;
        }

        /// <summary>
        /// Sets all twelve Disable caches to true and leaves the Enable caches and
        /// DigitalOutputSettings untouched. It raises no notification itself, so a caller other
        /// than ReceiveWeakEvent has to raise one for the view to update.
        /// </summary>
        public void Clear()
        {
            _internalDigital1Disable = true;
            _internalDigital2Disable = true;
            _io9000Digital1Disable = true;
            _io9000Digital2Disable = true;
            _io9000Digital3Disable = true;
            _io9000Digital4Disable = true;
            _internalAcRelay1Disable = true;
            _internalAcRelay2Disable = true;
            _io9000AcRelay1Disable = true;
            _io9000AcRelay2Disable = true;
            _io9000AcRelay3Disable = true;
            _io9000AcRelay4Disable = true;
        }

        /// <summary>
        /// Read-only pass-through. Change notification for it comes only from ReceiveWeakEvent
        /// relaying the ProgrammingData event.
        /// </summary>
        public bool IsModelTypeAdvanced
        {
            get { return ProgrammingData.IsModelTypeAdvanced; }
        }
    }
}

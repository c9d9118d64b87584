/*
 * Wraps a device flow-settings source object so a bound UI can edit and validate it. Scalar
 * settings are read from and written to the source directly. Primary-device arguments and the
 * level/area table are copied into local lists at construction, written back only by
 * ValueTypeDataToSource and reloaded by ValueTypeDataFromSource. Each accepted change raises
 * PropertyChanged and ORs a non-destructive bit into a modified-flags field, which the getter also
 * merges with every table record's flags. Validation runs through the string indexer, which checks
 * MaxLevel and the six argument values against rules chosen by the primary device type; both
 * Validate overloads apply it to every public property name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.PrimaryDevice;
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Programming
{
    /// <summary>
    /// Implements change notification and per-property error lookup for data binding, plus the two
    /// Validate overloads that callers use to check the whole object before writing it back.
    /// </summary>
    public class FlowSettings : INotifyPropertyChanged, IDataErrorInfo, IValidateData, IValidateDataWithErrorMessages
    {
        #region Data

        /// <summary>
        /// Holds the device settings being edited. Device type, velocity source, max level and
        /// totalizer unit live only here, while argument and table values are mirrored in local
        /// collections.
        /// </summary>
        private readonly IFlowSettings _source;
        /// <summary>
        /// Accumulated modified bits. They stay set until ClearProgramSettingsModifiedFlags, and
        /// the property getter also ORs the table records' bits into this field.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        #endregion
        #region CTOR
        /// <summary>
        /// Builds one local argument per source argument and one table record per source row, so
        /// the counts at construction fix the sizes that later index loops depend on.
        /// </summary>
        public FlowSettings(IFlowSettings source)
        {
            // A null source is rejected with ArgumentException rather than ArgumentNullException.
            if(source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.FlowSettings'");
            }
            _source = source;

            // Arguments are copied with a Unitless unit; edits change only these copies until
            // ValueTypeDataToSource runs.
            PrimaryDeviceArguments = new List<PrimaryDeviceArgument>();
            // The loop runs ArgumentCount times, so a source with fewer than six arguments leaves
            // the higher PrimaryDeviceArgumentValueN properties without a backing entry.
            for (byte arg = 0; arg < ArgumentCount; arg++)
            {
                var xx = _source.GetPrimaryDeviceArgumentValue(arg);

                PrimaryDeviceArguments.Add(new PrimaryDeviceArgument(xx, UnitType.Unitless));
            }

            // Each record receives this instance as its owner, and its values start from the
            // source table.
            TableData = new ObservableCollection<TableDataRecord>();
            for (byte row = 0; row < TableRowCount; row++)
            {
                // With no table columns the level defaults to 0, which the ascending check in
                // Validate(out) treats as "all zero" and skips.
                float col1 = TableColumnCount > 0 ? _source.GetTableValue((byte)TableColumns.Level, row) : 0;
                // With fewer than two columns the area defaults to 1, the smallest value that
                // passes the Column2Value < 1 check in Validate(out). For example, with
                // TableColumnCount 1 each row gets its level from the source and an area of 1.
                float col2 = TableColumnCount > 1 ? _source.GetTableValue((byte)TableColumns.Area, row) : 1;
                TableData.Add(new TableDataRecord(this, col1, col2));
            }
        }
        #endregion
        #region Interface INotifyPropertyChanged and helpers
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a listener that unsubscribes between the
            // null test and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            var propertyChangedEventArgs = new PropertyChangedEventArgs(propertyName);
            handler(this, propertyChangedEventArgs);
        }
        #endregion
        #region Interface IDataErrorInfo
        public string Error
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Returns a resource error message for a property name, or null when it is valid. Any name
        /// not listed here, including every non-numeric property, is always treated as valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // Null means no error; Validate relies on this to count a property as passing.
                string result = null;
                switch (columnName)
                {
                    case "MaxLevel":
                        // MaxLevel is only checked when a table is needed. For example, a
                        // UniversalHeadTable device with MaxLevel 0.5 fails, but a Circular device
                        // with the same value passes.
                        if (IsTableRequired && MaxLevel < 1.0)
                        {
                            result = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                    case "PrimaryDeviceArgumentValue1":
                        result = ValidatePrimaryDeviceArgumentValue(1);
                        break;

                    case "PrimaryDeviceArgumentValue2":
                        result = ValidatePrimaryDeviceArgumentValue(2);
                        break;

                    case "PrimaryDeviceArgumentValue3":
                        result = ValidatePrimaryDeviceArgumentValue(3);
                        break;

                    case "PrimaryDeviceArgumentValue4":
                        result = ValidatePrimaryDeviceArgumentValue(4);
                        break;

                    case "PrimaryDeviceArgumentValue5":
                        result = ValidatePrimaryDeviceArgumentValue(5);
                        break;

                    case "PrimaryDeviceArgumentValue6":
                        result = ValidatePrimaryDeviceArgumentValue(6);
                        break;
                }
                return result;
            }
        }
        #endregion Interface IDataErrorInfo
        #region Interface IValidateData
        /// <summary>
        /// Succeeds only when the indexer reports no error for every public property name. It does
        /// not run the table checks that the message overload performs.
        /// </summary>
        public bool Validate()
        {
            // Reflection returns all public properties, including the indexer, which appears under
            // the name "Item"; names the indexer does not handle simply yield null.
            var propertiesToValidate = typeof(FlowSettings).GetProperties();
            // All stops at the first property that has an error.
            var isValid = propertiesToValidate.All(p => this[p.Name] == null);
            return isValid;
        }
        #endregion Interface IValidateData
        #region Interface IValidateDataWithErrorMessages
        /// <summary>
        /// Builds a newline-separated list of failing property names, then adds table checks for
        /// the universal head table device. The result is true exactly when the message ends up
        /// empty.
        /// </summary>
        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;
            var propertiesToValidate = typeof(FlowSettings).GetProperties();
            // Each failing property adds its raw property name, not the indexer's localized
            // message, so the caller sees which field failed rather than why.
            foreach (var p in propertiesToValidate)
            {
                if (this[p.Name] != null)
                {
                    if (errorMessage == string.Empty)
                        errorMessage = p.Name + " in Flow Settings under Sensor Tab";
                    else
                        errorMessage += "\n" + p.Name + " in Flow Settings under Sensor Tab";
                }
            }

            // Table contents are only checked for this device type, even though IsTableRequired
            // also covers None.
            if(PrimaryDeviceId == PrimaryDeviceType.UniversalHeadTable)
            {
                // All column 1 values must be 0 or all must be > 0
                if (!TableData.All(row => row.Column1Value == 0))   // Not all are 0, ensure they are in ascending order
                {
                    // Compares each adjacent pair strictly. For example, levels 0, 1, 1 fail
                    // because 1 >= 1, while 0, 2, 3 pass.
                    for (var row = 0; row < TableRowCount - 1; row++)
                    {
                        if (TableData[row].Column1Value >= TableData[row + 1].Column1Value)
                        {
                            errorMessage = Resources.FS950_ViewModels_PrimaryDevices_UserMessage_AreaAscend;
                            break;
                        }
                    }
                }
                // Any row with an area below 1 adds the multiplier message once, whatever the
                // number of rows that fail.
                if (TableData.Any(row => row.Column2Value < 1))
                {
                    if (errorMessage != string.Empty)
                        errorMessage += "\n" + Resources.Infrastructure_PrimaryDevices_LevelAreaTableRecord_Multiplier_Msg;
                    else
                        errorMessage = Resources.Infrastructure_PrimaryDevices_LevelAreaTableRecord_Multiplier_Msg;
                }
            }

            // An empty message is the only success signal, so every failing branch above must
            // leave a non-empty string.
            if (errorMessage == string.Empty)
                return true;
            return false;           
        }
        #endregion Interface IValidateDataWithErrorMessages
        #region Properties

        /// <summary>
        /// Reading this merges in table record flags. Setters therefore read it before ORing, so
        /// their new value already includes the table bits.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                // The getter is not side-effect free: it writes merged table bits into the backing
                // field.
                return GetProgramSettingsModifiedFlags();
            }
            private set
            {
                // Isolates the two modified bits, so the reset branch only fires when something
                // was actually marked modified.
                var changedFlags = _programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified);
                // A reset to NothingModified is stored and announced only if one of the two bits
                // was set. Otherwise the field keeps whatever it holds and no event fires.
                if(changedFlags != SettingsModifiedType.NothingModified && value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }

                else if((_programSettingsModifiedFlags & value) != value)               
                { 
                    // Only fire the PropertyChanged event when new flags other than the flags already set.
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }

            }
        }

        /// <summary>
        /// A level table is needed for the universal head table device and also when no primary
        /// device is chosen. This controls whether MaxLevel is validated.
        /// </summary>
        public bool IsTableRequired
        {
            get
            {
                if(PrimaryDeviceId == PrimaryDeviceType.UniversalHeadTable || PrimaryDeviceId == PrimaryDeviceType.None)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Reads and writes the source directly; setting an equal value returns early, raising no
        /// event and leaving the flags untouched.
        /// </summary>
        public VelocityInputSourceType VelocityInputSourceId
        {
            get
            {
                return _source.VelocityInputSource;
            }
            set
            {
                if (_source.VelocityInputSource == value)
                {
                    return;
                }
                _source.VelocityInputSource = value;
                // The getter runs first and folds in table flags, then the non-destructive bit is
                // added. If those bits were already set, the setter raises no flags event.
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("VelocityInputSourceId");
            }
        }

        /// <summary>
        /// The source stores the device as an int, so values are cast in both directions, and the
        /// equality test compares the int forms.
        /// </summary>
        public PrimaryDeviceType PrimaryDeviceId
        {
            get
            {
                return (PrimaryDeviceType)_source.PrimaryDeviceId;
            }
            set
            {
                if (_source.PrimaryDeviceId == (int)value)
                {
                    return;
                }
                _source.PrimaryDeviceId = (int)value;
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("PrimaryDeviceId");
            }
        }

        /// <summary>
        /// Read live from the source; it is expected to match the number of entries built in the
        /// constructor.
        /// </summary>
        public byte ArgumentCount
        {
            get
            {
                return _source.PrimaryDeviceArgumentCount;
            }
        }

        public byte TableRowCount
        {
            get
            {
                return _source.TableRowCount;
            }
        }

        public byte TableColumnCount
        {
            get
            {
                return _source.TableColumnCount;
            }
        }

        /// <summary>
        /// Written straight to the source; differences smaller than
        /// ProgrammingData.FloatModifiedCheck count as unchanged, so tiny float noise raises no
        /// event and sets no flag.
        /// </summary>
        public float MaxLevel
        {
            get
            {
                return _source.MaxLevel;
            }
            set
            {
                if (Math.Abs(_source.MaxLevel - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _source.MaxLevel = value;
                OnPropertyChanged("MaxLevel");
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
            }
        }

        public UnitType TotalizerUnit
        {
            get
            {
                return _source.FlowTotalizerUnit;
            }
            set
            {
                if (_source.FlowTotalizerUnit == value)
                {
                    return;
                }
                _source.FlowTotalizerUnit = value;
                OnPropertyChanged("TotalizerUnit");                
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Local copies of the source arguments, indexed 0 to ArgumentCount - 1. Only
        /// ValueTypeDataToSource pushes them back.
        /// </summary>
        private List<PrimaryDeviceArgument> PrimaryDeviceArguments { get; set; }

        /// <summary>
        /// Maps to list entry 0. Each of the six value properties indexes the list directly, so
        /// reading one past the constructed count throws ArgumentOutOfRangeException.
        /// </summary>
        public float PrimaryDeviceArgumentValue1
        {
            get
            {
                return PrimaryDeviceArguments[0].Value;
            }
            set
            {
                // Same tolerance rule as MaxLevel: a change below
                // ProgrammingData.FloatModifiedCheck is ignored.
                if (Math.Abs(PrimaryDeviceArguments[0].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                // Only the local argument changes; the source keeps its old value until
                // ValueTypeDataToSource.
                PrimaryDeviceArguments[0].Value = value;
                OnPropertyChanged("PrimaryDeviceArgumentValue1");
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float PrimaryDeviceArgumentValue2
        {
            get
            {
                return PrimaryDeviceArguments[1].Value;
            }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[1].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                PrimaryDeviceArguments[1].Value = value;
                OnPropertyChanged("PrimaryDeviceArgumentValue2");
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float PrimaryDeviceArgumentValue3
        {
            get
            {
                return PrimaryDeviceArguments[2].Value;
            }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[2].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                PrimaryDeviceArguments[2].Value = value;
                OnPropertyChanged("PrimaryDeviceArgumentValue3");
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float PrimaryDeviceArgumentValue4
        {
            get
            {
                return PrimaryDeviceArguments[3].Value;
            }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[3].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                PrimaryDeviceArguments[3].Value = value;
                OnPropertyChanged("PrimaryDeviceArgumentValue4");
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float PrimaryDeviceArgumentValue5
        {
            get
            {
                return PrimaryDeviceArguments[4].Value;
            }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[4].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                PrimaryDeviceArguments[4].Value = value;
                OnPropertyChanged("PrimaryDeviceArgumentValue5");
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float PrimaryDeviceArgumentValue6
        {
            get
            {
                return PrimaryDeviceArguments[5].Value;
            }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[5].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                PrimaryDeviceArguments[5].Value = value;
                OnPropertyChanged("PrimaryDeviceArgumentValue6");
                ProgramSettingsModifiedFlags = ProgramSettingsModifiedFlags | SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// One record per source row, built in the constructor. Records carry their own modified
        /// flags, which the flags getter merges in.
        /// </summary>
        public ObservableCollection<TableDataRecord> TableData { get; private set; }

        #endregion
        #region Methods

        /// <summary>
        /// ORs each record's flags into the field, stopping early once both the non-destructive and
        /// destructive bits are set, since more records cannot add either bit.
        /// </summary>
        private SettingsModifiedType GetProgramSettingsModifiedFlags()
        {
            foreach (TableDataRecord tr in TableData) 
            {
                if (_programSettingsModifiedFlags == (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
                {
                    break;
                }
                // The merge is cumulative, so a record whose flags are later cleared still leaves
                // its bits here until ClearProgramSettingsModifiedFlags.
                _programSettingsModifiedFlags = _programSettingsModifiedFlags | tr.ProgramSettingsModifiedFlags;
            }
            return _programSettingsModifiedFlags; 
        }

        /// <summary>
        /// Resets this object's bits and then each record's. Both are needed because the getter
        /// would otherwise pull record bits straight back in.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            // Goes through the private setter, so PropertyChanged fires only if a modified bit was
            // set beforehand.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
            foreach (TableDataRecord tr in TableData)
            {
                tr.ClearProgramSettingsModifiedFlags();
            }
        }

        /// <summary>
        /// Reloads local argument and table values from the source. Values are written to the
        /// argument list directly, bypassing the property setters, so arguments raise no individual
        /// events and set no flags here.
        /// </summary>
        internal void ValueTypeDataFromSource()
        {
            PrimaryDeviceId = (PrimaryDeviceType)_source.PrimaryDeviceId;
            // Indexes the list built in the constructor, so the source argument count must not
            // have grown since then.
            for (byte arg = 0; arg < ArgumentCount; arg++)
            {
                var val = _source.GetPrimaryDeviceArgumentValue(arg);
                PrimaryDeviceArguments[arg].Value = val;
                PrimaryDeviceArguments[arg].Unit = UnitType.Unitless;
            }
            // Uses the same defaults as the constructor: level 0 without columns, area 1 without a
            // second column.
            for (byte row = 0; row < TableRowCount; row++)
            {
                TableData[row].Column1Value = TableColumnCount > 0 ? _source.GetTableValue((byte)TableColumns.Level, row) : 0;
                TableData[row].Column2Value = TableColumnCount > 1 ? _source.GetTableValue((byte)TableColumns.Area, row) : 1;
            }
        }

        /// <summary>
        /// Pushes local argument and table values into the source. Call it after validation and
        /// before the source is sent anywhere, since value setters never touch the source
        /// themselves.
        /// </summary>
        internal void ValueTypeDataToSource()
        {
            for (byte arg = 0; arg < ArgumentCount; arg++)
            {
                var primaryDeviceArgument = new PrimaryDeviceArgument(PrimaryDeviceArguments[arg].Value, PrimaryDeviceArguments[arg].Unit);
                _source.SetPrimaryDeviceArgumentValue(arg, primaryDeviceArgument.Value);
            }
            // Rows are written per column: level needs at least one column, and area is written
            // only when a second column exists.
            for (byte row = 0; row < TableRowCount; row++)
            {
                if (TableColumnCount > 0)
                {
                    _source.SetTableValue((byte)TableColumns.Level, row, TableData[row].Column1Value);
                    if (TableColumnCount > 1)
                    {
                        _source.SetTableValue((byte)TableColumns.Area, row, TableData[row].Column2Value);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the source, reloads the local copies from it, and then notifies bindings. The
        /// modified flags are not cleared here.
        /// </summary>
        public void Clear()
        {
            _source.Clear();
            ValueTypeDataFromSource();
            OnPropertyChanged(null);    // Null refresh all bindings since Clear() causes many changes
        }

        /// <summary>
        /// Returns the error message for a 1-based argument number under the current device type,
        /// or null. Device types and argument numbers without a rule are valid.
        /// </summary>
        private string ValidatePrimaryDeviceArgumentValue(int argNumber)
        {
            var primaryDeviceType = PrimaryDeviceId;

            // Each case tests only the arguments its device uses; for example, Rectangular checks
            // arguments 1 and 2, so a call for argument 3 falls through to null.
            switch (primaryDeviceType)
            {
                case PrimaryDeviceType.Circular:
                    if (argNumber != 1) return null;//arg 1 is "diameter"

                    // Written as !(x > 0) so that NaN fails too, since every comparison with NaN
                    // is false; zero and negatives also fail.
                    if (!(PrimaryDeviceArgumentValue1 > 0))
                        return Resources.FS950_Programming_FlowSettings_FieldError_Diameter;
                    break;

                case PrimaryDeviceType.Rectangular:
                    switch (argNumber)
                    {
                        case 1://"width"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Width;
                            break;

                        case 2://"height"
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Height;
                            break;
                    }
                    break;

                case PrimaryDeviceType.Trapezoid:
                    switch (argNumber)
                    {
                        case 1://"bottom width"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_BottomWidth;
                            break;

                        case 2://"height"
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Height;
                            break;

                        case 3://"top width"
                            if (!(PrimaryDeviceArgumentValue3 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_TopWidth;
                            break;
                    }
                    break;

                case PrimaryDeviceType.UShapedChannel:
                    switch (argNumber)
                    {
                        case 1://"width": "flume width"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Width;
                            break;

                        case 2://"height"
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Height;
                            break;
                    }
                    break;

                case PrimaryDeviceType.ISO_AngleVNotch:
                    if (argNumber != 1) return null;//arg 1 is "angle"

                    // Discrete sizes are matched with a 0.0001 tolerance, so 45.00001 passes as 45
                    // while 44.9 fails.
                    var sizes = new [] {22.5f, 30, 45, 60, 90, 120};
                    // Any returns true on the first size within tolerance; no match yields the
                    // invalid-size message.
                    if (!sizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;

                case PrimaryDeviceType.ISO_ThinPlateCrestedWeir:
                    if (argNumber != 1) return null;//arg 1 is "crest length"

                    if (!(PrimaryDeviceArgumentValue1 > 0))
                        return Resources.FS950_Programming_FlowSettings_FieldError_CrestLength;
                    break;

                case PrimaryDeviceType.BroadCrested:                    
                    if (argNumber != 1) return null;//arg 1 is "crest length"

                    if (!(PrimaryDeviceArgumentValue1 > 0))
                        return Resources.FS950_Programming_FlowSettings_FieldError_CrestLength;
                    break;

                case PrimaryDeviceType.SuppressedRectangularWeir:
                    if (argNumber != 1) return null;//arg 1 is "crest length"

                    if (!(PrimaryDeviceArgumentValue1 > 0))
                        return Resources.FS950_Programming_FlowSettings_FieldError_CrestLength;
                    break;

                case PrimaryDeviceType.VNotch_KH:
                    switch (argNumber)
                    {
                        case 1://angle
                            // The bounds are inclusive: 22.5 and 120 pass, while 22.4 and 120.1
                            // fail.
                            if ((PrimaryDeviceArgumentValue1 < 22.5f) || (PrimaryDeviceArgumentValue1 > 120))
                                return Resources.FS950_Programming_FlowSettings_FieldError_InvalidAngleValue;
                            break;
                        case 2://vnotch height
                            if ((PrimaryDeviceArgumentValue2 < 0) || (PrimaryDeviceArgumentValue2 > 24.0f))
                                return Resources.FS950_Programming_FlowSettings_FieldError_VNotchHeight;
                            break;
                        case 3://crest length
                            if (!(PrimaryDeviceArgumentValue3 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_CrestLength;
                            break;
                        case 4://contraction
                            // Contraction must be 0 or 1, within the same tolerance used for the
                            // size lists.
                            var contractionSizes = new[] { 0.0F, 1.0F };
                            if (!contractionSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue4 - sz) < 0.0001f))
                                return Resources.FS950_Programming_FlowSettings_FieldError_InvalidContractedValue;
                            break;
                    }
                    break;

                case PrimaryDeviceType.ParshallFlume:
                    if (argNumber != 1) return null;//arg 1 is "throat width"

                    // Only these throat widths are accepted; a value such as 9 returns the
                    // invalid-size message.
                    var throatwidthSizes = new[] {6f, 8f, 10f, 12f, 15f};
                    if (!throatwidthSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;
                
                case PrimaryDeviceType.PalmerBowlusFlume:
                    if (argNumber != 1) return null;//arg 1 is "throat width"

                    var flumewidthSizes = new[] { 6f, 8f, 10f, 12f, 16f, 20f, 24f, 30f, 36f };
                    if (!flumewidthSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;

                case PrimaryDeviceType.CircularWeir:

                    if (argNumber != 1) return null;
                    // Inclusive range check: 0.01 and 35.99 pass, while 0 and 36 fail.
                    if (PrimaryDeviceArgumentValue1 < 0.01F || PrimaryDeviceArgumentValue1 > 35.99F)
                        return Resources.FS950_Programming_FlowSettings_FieldError_DiameterRange;
                    break;

                case PrimaryDeviceType.ISO_ThinPlateVNotch:
                    if (argNumber != 1) return null;

                    var isoThin36VSizes = new[] { 1.0F, 2.0F, 3.0F, 6.0F, 9.0F, 12.0F, 18.0F, 24.0F, 30.0F, 36.0F,
                        48.0F, 60.0F, 72.0F, 84.0F, 96.0F, 108.0F, 120.0F, 144.0F, 180.0F, 240.0F,
                        300.0F, 360.0F, 480.0F, 600.0F };
                    if (!isoThin36VSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;

                case PrimaryDeviceType.RCBFumeHood:
                    if (argNumber != 1) return null;

                    var fumeHoodSizes = new[] { 4f, 6f, 8f, 10f, 12f, 15f, 18f, 21f, 24f, 27f, 30f, 36f, 42f, 48f, 60f, 72f };
                    if (!fumeHoodSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;

                case PrimaryDeviceType.RCBAirMeasuringStation:
                    if (argNumber != 1) return null;

                    var airMeasuringSizes = new[] { 4f, 6f, 8f, 10f, 12f, 15f, 18f, 20f, 21f, 24f, 27f, 30f, 36f, 42f, 48f, 54f, 60f, 66f, 72f };
                    if (!airMeasuringSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;

                case PrimaryDeviceType.IVestigarorFlume:
                    if (argNumber != 1) return null;

                    var iVestigarorSizes = new[] { 0.4f, 0.6f, 0.8f, 1f };
                    if (!iVestigarorSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;

                case PrimaryDeviceType.APM40_G:
                    if (argNumber != 1) return null;

                    var apmAccuflumeSizes = new[] { 0.5f, 0.75f, 1f, 1.5f, 2f, 2.5f, 3f, 4.5f };
                    if (!apmAccuflumeSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;
                case PrimaryDeviceType.SmartWeir:
                    if (argNumber != 1) return null;

                    var smartWeirSizes = new[] { 3f, 4f };
                    if (!smartWeirSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;
                case PrimaryDeviceType.ISO_ThinPlateVNotch90:
                    if (argNumber != 1) return null;

                    var isoThin90VSizes = new[] { 1.0F, 2.0F, 3.0F, 6.0F, 9.0F, 12.0F, 18.0F, 24.0F, 30.0F, 36.0F,
                        48.0F, 60.0F, 72.0F, 84.0F, 96.0F, 108.0F, 120.0F, 144.0F, 180.0F, 240.0F,
                        300.0F, 360.0F, 480.0F, 600.0F };
                    if (!isoThin90VSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;
                case PrimaryDeviceType.SanitaryFlume:
                    switch (argNumber) 
                    {
                        case 1://"throat width"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_ThroatWidth;
                            break;

                        case 2://"channel width"
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_ChannelWidth;
                            break;

                        case 3://"throat length"
                            if (!(PrimaryDeviceArgumentValue3 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_ThroatLength;
                            break;
                    }
                    break;

                case PrimaryDeviceType.Area_Velocity://"Area Velocity"
                    if (argNumber != 1) return null;//arg 1 is "width"

                    if (!(PrimaryDeviceArgumentValue1 > 0))
                        return Resources.FS950_Programming_FlowSettings_FieldError_Width;
                    break;

                case PrimaryDeviceType.Parabolic_Universal://"Universal Head Parabolic"
                    // This case checks argument 1 for every argument number it is asked about, so
                    // all six names report the same result.
                    var isoParabolicUniHeadSizes = new[] { 50.0F, 75.0F, 100.0F, 150.0F, 200.0F };
                    if (!isoParabolicUniHeadSizes.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < 0.0001f))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;

                case PrimaryDeviceType.Rectangular_Manning://"Rectangular Manning"
                    if (argNumber != 1) return null;

                    // Valid sizes are given as text pairs; the two arguments are formatted into
                    // the same pattern and compared exactly.
                    var rectangularManningSizes = new[] { "18x1", "18x2", "18x4", "18x8", "36x2", "36x4", "36x8", "36x16", "54x3", "54x6", "54x12" };
                    // Uses string.Format with the default culture. For example, argument 2 = 18
                    // and argument 1 = 4 give "18x4", which is in the list.
                    string userInput = string.Format("{0}x{1}", PrimaryDeviceArgumentValue2, PrimaryDeviceArgumentValue1);  // width x height
                    // Matching is exact string comparison with no tolerance, so the values must
                    // format exactly as in the list.
                    if (!rectangularManningSizes.Contains(userInput))
                        return Resources.FS950_Programming_FlowSettings_FieldError_InvalidSize;
                    break;

                case PrimaryDeviceType.Circular_Manning://"Circular Manning"
                    switch (argNumber)
                    {
                        case 1://"diameter"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Diameter;
                            break;

                        case 4://"slope"
                            if (!(PrimaryDeviceArgumentValue4 > 0))
                                return Resources.FS950_ViewModels_PrimaryDevices_Error_BadSlope;
                            break;

                        case 5://"roughness"
                            if (!(PrimaryDeviceArgumentValue5 > 0))
                                return Resources.FS950_ViewModels_PrimaryDevices_Error_BadRoughness;
                            break;
                    }
                    break;

                case PrimaryDeviceType.Rectangular_Manning_Computational://"Rectangular Manning (Computational)"
                    switch (argNumber)
                    {
                        case 1://"width"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Width;
                            break;

                        case 2:  //"height"
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Height;
                            break;

                        case 4:  //"slope"
                            if (!(PrimaryDeviceArgumentValue4 > 0))
                                return Resources.FS950_ViewModels_PrimaryDevices_Error_BadSlope;
                            break;

                        case 5:  //"roughness"
                            if (!(PrimaryDeviceArgumentValue5 > 0))
                                return Resources.FS950_ViewModels_PrimaryDevices_Error_BadRoughness;
                            break;
                    }
                    break;

                case PrimaryDeviceType.Egg_Shaped_Manning_Computational://"Egg 1:1.5 Manning (Computational)"
                    switch (argNumber)
                    {
                        case 1://"width"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Width;
                            // Width must be positive, and height must exceed half the width. For
                            // example, width 10 with height 5 fails because 5 > 5 is false, while
                            // height 5.1 passes.
                            if( PrimaryDeviceArgumentValue1 > 0 && !(PrimaryDeviceArgumentValue2 > PrimaryDeviceArgumentValue1 / 2))
                                return Resources.FS950_Programming_FlowSettings_FieldError_HeightAndWidth;
                            break;

                        case 2://"height"
                            // The height argument uses the same height-to-width rule, so both
                            // fields show the error when the pair is inconsistent.
                            if (!(PrimaryDeviceArgumentValue2 > PrimaryDeviceArgumentValue1 / 2))
                                return Resources.FS950_Programming_FlowSettings_FieldError_HeightAndWidth;
                            break;

                        case 4://"slope"
                            if (!(PrimaryDeviceArgumentValue4 > 0))
                                return Resources.FS950_ViewModels_PrimaryDevices_Error_BadSlope;
                            break;

                        case 5://"roughness"
                            if (!(PrimaryDeviceArgumentValue5 > 0))
                                return Resources.FS950_ViewModels_PrimaryDevices_Error_BadRoughness;
                            break;
                    }
                    break;

                case PrimaryDeviceType.Trapezoidal_Manning_Computational: // "Trapezoidal Manning (Computational)"
                    switch (argNumber)
                    {
                        case 1://"bottomWidth"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_BottomWidth;
                            break;

                        case 2://"height"
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_Height;
                            break;

                        case 3://"topWidth"
                            if (!(PrimaryDeviceArgumentValue3 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_TopWidth;
                            break;

                        case 4://"slope"
                            if (!(PrimaryDeviceArgumentValue4 > 0))
                                return Resources.FS950_ViewModels_PrimaryDevices_Error_BadSlope;
                            break;

                        case 5://"roughness"
                            if (!(PrimaryDeviceArgumentValue5 > 0))
                                return Resources.FS950_ViewModels_PrimaryDevices_Error_BadRoughness;
                            break;
                    }
                    break;

                // Both coefficients must be strictly positive; other argument numbers are not
                // checked.
                case PrimaryDeviceType.Power_Law:
                    switch (argNumber)
                    {
                        case 1://"k"
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_CoefficientA;
                            break;

                        case 2://"n"
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                                return Resources.FS950_Programming_FlowSettings_FieldError_CoefficientB;
                            break;
                    }
                    break;
            }
            // Reached after any passing check and for any device type not listed above, which all
            // count as valid.
            return null;
        }

        #endregion
    }
}

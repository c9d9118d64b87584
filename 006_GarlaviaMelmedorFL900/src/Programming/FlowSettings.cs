/*
 * Presents a stored flow-settings record (primary device type, velocity input source, maximum
 * level, totalizer unit, up to six device arguments and a level table) as bindable, validated
 * properties. The constructor copies the arguments into PrimaryDeviceArgument objects and the
 * table cells into TableDataRecord rows. Those copies stay local until ValueTypeDataToSource
 * writes them back, while the scalar properties read and write the source directly. Every
 * effective change ORs NonDestructiveModified into a shared flag field, the flags getter also
 * folds in each row's flags, and ClearProgramSettingsModifiedFlags resets both. Per-field errors
 * come from the IDataErrorInfo indexer, and Validate combines them with table ordering rules.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;

using Modbus.Garlavia.NBL.RPTemplate;
using Modbus.Garlavia.NBL;
using Garlavia.Melmedor.PrimaryDevice;
using Garlavia.Melmedor.Infrastructure.ValidationRules;

namespace Garlavia.Melmedor.FL900.Programming
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// Implements change notification, per-field error reporting through IDataErrorInfo, and a
    /// whole-object Validate check over a single TFlowSettings instance supplied at construction.
    /// </summary>
    public class FlowSettings : INotifyPropertyChanged, IDataErrorInfo, IValidateData
    {
        /// <summary>
        /// reference to the Primary Device source
        /// </summary>
        private readonly TFlowSettings _source;

        /// <summary>
        /// backing field
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        /// <summary>
        /// Construct an instance of this class
        /// </summary>
        /// <param name="source">Reference to settings storage</param>
        public FlowSettings(TFlowSettings source)
        {
            // Construction fails before any field is set or any source value is read, so every
            // later member can assume _source is non-null.
            if(source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TFlowSettings'");
            }

            // Only the reference is kept, not a copy. The scalar properties below read and write
            // through it, so changes made to the same TFlowSettings elsewhere show up here.
            this._source = source;

            // The list is sized from the source's argument count once, here.
            // PrimaryDeviceArgumentValueN reads index N-1, so that property needs ArgumentCount of
            // at least N, or the List indexer throws ArgumentOutOfRangeException.
            this.PrimaryDeviceArguments = new List<PrimaryDeviceArgument>();

            for (var index = 0; index < this.ArgumentCount; index++)
            {
                // Value and unit are copied into a new PrimaryDeviceArgument. Later edits change
                // only that object until ValueTypeDataToSource pushes them back.
                var argument = this._source.GetArgument(index);
                this.PrimaryDeviceArguments.Add(new PrimaryDeviceArgument(argument.Argument, argument.MeasurementUnit));
            }

            // Rows are created once here and only their values are refreshed later. This keeps the
            // collection in step with TableRowCount as it was at construction.
            this.TableData = new ObservableCollection<TableDataRecord>();

            for (var rowIndex = 0; rowIndex < this.TableRowCount; rowIndex++)
            {
                // When the source has no columns, column 1 defaults to 0. When it has fewer than
                // two, column 2 defaults to 1. For example, TableColumnCount 1 gives (source
                // value, 1), and 0 gives (0, 1), which passes Validate's column-2 minimum of 1.
                var column1Value = this.TableColumnCount > 0 ? _source.GetTableValue(0, rowIndex) : (float)0.00;
                var column2Value = this.TableColumnCount > 1 ? _source.GetTableValue(1, rowIndex) : (float)1.00;
                // This instance is passed into each row, and the rows' own
                // ProgramSettingsModifiedFlags are merged into this object's flags by
                // GetProgramSettingsModifiedFlags.
                TableData.Add(new TableDataRecord(this, column1Value, column2Value));
            }
        }

        /// <summary>
        /// INotifyPropertyChanged interface
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event raise helper
        /// </summary>
        /// <param name="propertyName">property name</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so the null test and the call use the same
            // subscriber list even if a handler unsubscribes in between.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }

            // propertyName may be null, as Clear passes, which under the INotifyPropertyChanged
            // convention tells listeners that every property changed.
            var args = new PropertyChangedEventArgs(propertyName);
            handler(this, args);
        }

        #region IDataErrorInfo
        /// <summary>
        /// No object-level error is reported. All error text comes from the per-property indexer
        /// below.
        /// </summary>
        public string Error { get { return null; } }

        /// <summary>
        /// Binding engines query this with a property name. A null result means valid, and any name
        /// not listed in the switch, including the indexer's own, is always valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string message = null;

                switch (columnName)
                {
                    // MaxLevel is checked only for table-based device types. For example, 0.5
                    // under Level_Velocity_Table returns the invalid-value message, while 0.5
                    // under Pipe returns null.
                    case "MaxLevel":
                        if (this.IsTableRequired && MaxLevel < (float)1)
                        {
                            message = Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    // Each argument property name maps to its 1-based argument number, which
                    // ValidatePrimaryDeviceArgumentValue uses to pick the rule for the current
                    // device type.
                    case "PrimaryDeviceArgumentValue1":
                        message = ValidatePrimaryDeviceArgumentValue(1);
                        break;
                    case "PrimaryDeviceArgumentValue2":
                        message = ValidatePrimaryDeviceArgumentValue(2);
                        break;
                    case "PrimaryDeviceArgumentValue3":
                        message = ValidatePrimaryDeviceArgumentValue(3);
                        break;
                    case "PrimaryDeviceArgumentValue4":
                        message = ValidatePrimaryDeviceArgumentValue(4);
                        break;
                    case "PrimaryDeviceArgumentValue5":
                        message = ValidatePrimaryDeviceArgumentValue(5);
                        break;
                    case "PrimaryDeviceArgumentValue6":
                        message = ValidatePrimaryDeviceArgumentValue(6);
                        break;
                }
                return message;
            }
        }

        /// <summary>
        /// Returns true only when the table rules (applied just for Data_Defined_Based_on_Level)
        /// hold and the indexer reports no error for any public property name.
        /// </summary>
        public bool Validate()
        {
            var result = true;
            // Only this device type gets the table checks. Level_Velocity_Table also makes
            // IsTableRequired true but skips them.
            if (this.PrimaryDeviceId == PrimaryDeviceType.Data_Defined_Based_on_Level)
            {
                //unless every first column value is 0, make sure the first column values ascend
                if (!this.TableData.All(row => row.Column1Value == (double)0))
                {
                    // Compares each row with the next, stopping one short of the end. Zero or one
                    // row means no pair is compared and ordering always passes. With first-column
                    // values 0, 1, 1 the pair at indexes 1 and 2 fails because equal values are
                    // rejected as well as descending ones.
                    for (int rowIndex = 0; rowIndex < this.TableRowCount - 1; rowIndex++)
                    {
                        //ensure that all Column1 rows are smaller than the one that comes after them
                        if (this.TableData[rowIndex].Column1Value >= this.TableData[rowIndex + 1].Column1Value)
                        {
                            // One out-of-order pair is enough to fail, so the remaining pairs are
                            // not examined.
                            result = false;
                            break;
                        }
                    }

                }

                //make sure all of our Column2 rows are at least 1
                if (this.TableData.Any(row => row.Column2Value < 1))
                {
                    // Runs whether or not the ordering check already failed. A row with
                    // second-column value 0.5 fails, and exactly 1 passes.
                    result = false;
                }
            }

            // The && short-circuits, so reflection is skipped once the table check fails.
            // Otherwise every public property name, including the indexer's, is passed to
            // this[name], and any non-null message makes the result false.
            return result && typeof(FlowSettings).GetProperties().All(p => this[p.Name] == null);
        }
        #endregion

        /// <summary>
        /// Property to determine which flags need to be set
        /// within <seealso cref="ProgrammingData"/> instance
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            // Reading this is not side-effect free: the getter merges each table row's flags into
            // the backing field, so row changes stay recorded here until explicitly cleared.
            get
            {
                // Setters use |= on this property, so they read the merged value first and write
                // back the current flags plus the new bit.
                return this.GetProgramSettingsModifiedFlags();
            }
            // Private, so flags change only through the property setters in this class or through
            // ClearProgramSettingsModifiedFlags.
            private set
            {
                // Special case: if the flags are set and are explicitly cleared send the event first
                if (((this._programSettingsModifiedFlags & 
                            (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != SettingsModifiedType.NothingModified) && 
                           value == SettingsModifiedType.NothingModified)
                {
                    this._programSettingsModifiedFlags = value;
                    this.OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }
                
                // Skips the write and notification when every bit in value is already in the
                // field. For example, a field of NonDestructiveModified with an incoming
                // NonDestructiveModified returns here, while an incoming
                // NonDestructiveModified|DestructiveModified passes through. Clearing an
                // already-clear field also returns here silently.
                if ((this._programSettingsModifiedFlags & value) == value) // flags already set - no need to repeat
                {
                    return;
                }

                // Replaces rather than ORs the field, relying on callers having already combined
                // the old flags with the new bit through |=.
                this._programSettingsModifiedFlags = value;
                this.OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        /// <summary>
        /// Identify whether a table field is required or not
        /// </summary>
        public bool IsTableRequired
        {
            get
            {
                // Exactly these two device types need the level table. Every other type, including
                // values outside the enum, returns false.
                switch (this.PrimaryDeviceId)
                {
                    case PrimaryDeviceType.Data_Defined_Based_on_Level:
                    case PrimaryDeviceType.Level_Velocity_Table:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Source ID of velocity value
        /// </summary>
        public TNBLDataSource.eDataSourceID VelocityInputSourceId
        {
            get
            {
                // Reads straight from the source, with no local copy, so this always reflects the
                // stored value.
                return this._source.VelocityInputSource;
            }
            set
            {
                // Equal values return early, so reassigning the current source neither sets
                // modified flags nor raises PropertyChanged.
                if (this._source.VelocityInputSource == value)
                {
                    return;
                }
                this._source.VelocityInputSource = value;
                // The flag is set before the change notification, so listeners reacting to
                // VelocityInputSourceId already see the modified flag.
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                this.OnPropertyChanged("VelocityInputSourceId");
            }
        }

        /// <summary>
        /// Primary Device ID
        /// </summary>
        public PrimaryDeviceType PrimaryDeviceId
        {
            get
            {
                // The source stores the device type as a byte, so each PrimaryDeviceType value
                // written through the setter is truncated to one byte.
                return (PrimaryDeviceType)this._source.PrimaryDeviceID;
            }
            set
            {
                // The comparison uses the source's current value, so setting the same device type
                // has no effect on flags or listeners.
                if ((PrimaryDeviceType)this._source.PrimaryDeviceID == value)
                {
                    return;
                }
                this._source.PrimaryDeviceID = (byte)value;
                // As with the velocity source, the modified flag is raised before listeners hear
                // about the new device type. Validation messages for the arguments change with
                // this value.
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                this.OnPropertyChanged("PrimaryDeviceId");
            }
        }

        /// <summary>
        /// Primary device argument count
        /// </summary>
        public byte ArgumentCount
        {
            get
            {
                // Read live from the source on each access. The constructor,
                // ValueTypeDataFromSource and ValueTypeDataToSource all loop up to it over the
                // list built at construction, so those loops rely on it matching the count at that
                // time.
                return this._source.ArgumentCount;
            }
        }

        /// <summary>
        /// Table row count
        /// </summary>
        public byte TableRowCount
        {
            get
            {
                // Also read live. Validate, ValueTypeDataFromSource and ValueTypeDataToSource
                // index TableData with it, so they rely on it equalling the number of rows created
                // in the constructor.
                return this._source.TableRowCount;
            }
        }

        /// <summary>
        /// Table column count
        /// </summary>
        public byte TableColumnCount
        {
            get
            {
                // Decides which table columns are read from and written to the source. Zero or one
                // column falls back to the defaults used in the constructor.
                return this._source.TableColumnCount;
            }
        }

        /// <summary>
        /// Maximum level
        /// </summary>
        public float MaxLevel
        {
            get
            {
                // Stored only in the source. The indexer demands at least 1 here when a table is
                // required.
                return this._source.MaxLevel;
            }
            set
            {
                // Floats are compared within ProgrammingData.FloatModifiedCheck instead of
                // exactly, so a difference below that threshold neither writes, notifies nor flags
                // a modification.
                if (Math.Abs(this._source.MaxLevel - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                this._source.MaxLevel = value;
                // Unlike VelocityInputSourceId and PrimaryDeviceId, notification comes before the
                // flag update here, so a listener reading the flags inside this event sees them
                // without the new bit.
                this.OnPropertyChanged("MaxLevel");
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// TotalizerUnit
        /// </summary>
        public TNBLUnits.eNBLUnitID TotalizerUnit
        {
            get
            {
                return this._source.TotalizerUnit;
            }
            set
            {
                if (this._source.TotalizerUnit == value)
                {
                    return;
                }
                // Same order as MaxLevel: listeners are told about the unit before the modified
                // flag is raised.
                this._source.TotalizerUnit = value;
                this.OnPropertyChanged("TotalizerUnit");
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// manages variables for each primary device argument
        /// </summary>
        private List<PrimaryDeviceArgument> PrimaryDeviceArguments { get; set; }

        /// <summary>
        /// primary device argument value 1
        /// </summary>
        public float PrimaryDeviceArgumentValue1
        {
            // Argument 1 is list index 0. The getter throws if the source reported no arguments at
            // construction.
            get { return this.PrimaryDeviceArguments[0].Value; }
            set
            {
                // Uses the same float tolerance as MaxLevel, so tiny edits are ignored. Accepted
                // values change only the local argument object, and the source is untouched until
                // ValueTypeDataToSource.
                if (Math.Abs(PrimaryDeviceArguments[0].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                this.PrimaryDeviceArguments[0].Value = value;
                this.OnPropertyChanged("PrimaryDeviceArgumentValue1");
                // Flags are raised after the notification, matching the other float properties.
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// primary device argument value 2
        /// </summary>
        public float PrimaryDeviceArgumentValue2
        {
            // Same tolerance, local-only storage and notify-then-flag order as argument 1, for
            // list index 1.
            get { return this.PrimaryDeviceArguments[1].Value; }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[1].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                this.PrimaryDeviceArguments[1].Value = value;
                this.OnPropertyChanged("PrimaryDeviceArgumentValue2");
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// primary device argument value 3
        /// </summary>
        public float PrimaryDeviceArgumentValue3
        {
            // List index 2. Several device rules below, such as the parabolic top width, validate
            // this third argument.
            get { return this.PrimaryDeviceArguments[2].Value; }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[2].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                this.PrimaryDeviceArguments[2].Value = value;
                this.OnPropertyChanged("PrimaryDeviceArgumentValue3");
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// primary device argument value 4
        /// </summary>
        public float PrimaryDeviceArgumentValue4
        {
            // List index 3. Manning's device types validate it as a slope, and the combined weir
            // type accepts only 0 or 1 here.
            get { return this.PrimaryDeviceArguments[3].Value; }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[3].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                this.PrimaryDeviceArguments[3].Value = value;
                this.OnPropertyChanged("PrimaryDeviceArgumentValue4");
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// primary device argument value 5
        /// </summary>
        public float PrimaryDeviceArgumentValue5
        {
            // List index 4, validated as a roughness for the Manning's device types.
            get { return this.PrimaryDeviceArguments[4].Value; }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[4].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                this.PrimaryDeviceArguments[4].Value = value;
                this.OnPropertyChanged("PrimaryDeviceArgumentValue5");
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// primary device argument value 6
        /// </summary>
        public float PrimaryDeviceArgumentValue6
        {
            // List index 5. No device rule in ValidatePrimaryDeviceArgumentValue checks a sixth
            // argument, so its indexer entry always yields null.
            get { return this.PrimaryDeviceArguments[5].Value; }
            set
            {
                if (Math.Abs(PrimaryDeviceArguments[5].Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                this.PrimaryDeviceArguments[5].Value = value;
                this.OnPropertyChanged("PrimaryDeviceArgumentValue6");
                this.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Observable so that bound views track the rows. The private setter and the constructor
        /// fill the collection once, and later refreshes change only row values.
        /// </summary>
        public ObservableCollection<TableDataRecord> TableData { get; private set; }

        /// <summary>
        /// Determine whether any of the flags for <seealso cref="ProgrammingData"/> need to be raised
        /// I have the possibility of having the FlowSettings AND the TableData requiring a change.
        /// They both need to be serviced.  Ensure that at least one is serviced.
        /// </summary>
        /// <returns>
        /// <seealso cref="SettingsModifiedType"/> accumulation of all possible values
        /// </returns>
        private SettingsModifiedType GetProgramSettingsModifiedFlags()
        {
            // Accumulates each row's modified flags into the backing field. The field keeps them
            // afterwards, so a row's flag stays recorded here even if only the row later clears
            // its own.
            foreach(var tableRow in this.TableData)
            {
                // Once both the non-destructive and destructive bits are present, no row can add
                // anything, so the scan stops. For example, row 0 adds NonDestructiveModified, row
                // 1 adds DestructiveModified, and the loop breaks before row 2.
                if (this._programSettingsModifiedFlags == (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
                {
                    break;
                }

                this._programSettingsModifiedFlags |= tableRow.ProgramSettingsModifiedFlags;
            }

            // With no rows, this is just whatever the property setters accumulated.
            return this._programSettingsModifiedFlags;
        }

        /// <summary>
        /// Clear any Program Settings
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            // Goes through the private setter, whose special case notifies listeners when
            // non-destructive or destructive bits were set. The rows are cleared afterwards, one
            // by one.
            this.ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
            foreach (var tableRow in this.TableData)
            {
                tableRow.ClearProgramSettingsModifiedFlags();
            }
        }

        /// <summary>
        /// Transfer value-type data from the source
        /// </summary>
        internal void ValueTypeDataFromSource()
        {
            // Routed through the PrimaryDeviceId setter, which compares against the source before
            // writing or flagging.
            this.PrimaryDeviceId = (PrimaryDeviceType)this._source.PrimaryDeviceID;

            for (var index = 0; index < this.ArgumentCount; index++)
            {
                var argument = this._source.GetArgument(index);

                // Writes the argument objects directly rather than through
                // PrimaryDeviceArgumentValueN, so this refresh raises no PropertyChanged and sets
                // no modified flags. Clear sends one blanket notification afterwards.
                this.PrimaryDeviceArguments[index].Value = argument.Argument;
                this.PrimaryDeviceArguments[index].Unit = argument.MeasurementUnit;
            }

            for (var rowIndex = 0; rowIndex < this.TableRowCount; rowIndex++)
            {
                // Uses the same defaults as the constructor: 0 for column 1 without any column,
                // and 1 for column 2 without a second column.
                this.TableData[rowIndex].Column1Value = TableColumnCount > 0 ? _source.GetTableValue(0, rowIndex) : (float)0.00;
                this.TableData[rowIndex].Column2Value = TableColumnCount > 1 ? _source.GetTableValue(1, rowIndex) : (float)1.00;
            }
        }

        /// <summary>
        /// Transfer value-type data to the source
        /// </summary>
        internal void ValueTypeDataToSource()
        {
            // Every argument, value and unit together, is written back whether or not it changed,
            // each as a new TPrimaryDeviceArgument at the same index it was read from.
            for (var index = 0; index < this.ArgumentCount; index++)
            {
                var argument = new TFlowSettings.TPrimaryDeviceArgument
                {
                    Argument = this.PrimaryDeviceArguments[index].Value,
                    MeasurementUnit = this.PrimaryDeviceArguments[index].Unit
                };

                this._source.SetArgument(index, argument);
            }

            for (var rowIndex = 0; rowIndex < this.TableRowCount; rowIndex++)
            {
                // Column 2 is written only inside the column-1 branch. With zero columns nothing
                // reaches the source, so the local defaults of 0 and 1 are never stored.
                if (TableColumnCount > 0)
                {
                    this._source.SetTableValue(0, rowIndex, TableData[rowIndex].Column1Value);
                    if (TableColumnCount > 1)
                    {
                        this._source.SetTableValue(1, rowIndex, TableData[rowIndex].Column2Value);
                    }
                }
            }
        }

        /// <summary>
        /// Clear all data to default
        /// </summary>
        public void Clear()
        {
            // The source is reset first and the local copies are then reloaded from it, so
            // arguments and table rows match the cleared source before the blanket notification.
            this._source.Clear();
            this.ValueTypeDataFromSource();

            // request the user interface be updated by notifying
            // listeners that all of the values of the class have changed
            this.OnPropertyChanged(null);
        }

        /// <summary>
        /// Returns the resource message for the first failed rule, or null. Rules depend on the
        /// current device type and the 1-based argNumber, and any type or argument number without a
        /// rule returns null. The !(x &gt; 0) form rejects NaN as well as zero and negatives, since
        /// every comparison with NaN is false.
        /// </summary>
        private string ValidatePrimaryDeviceArgumentValue(int argNumber)
        {
            switch (this.PrimaryDeviceId)
            {
                case PrimaryDeviceType.Pipe:
                    // Pipe checks only the first argument, which must be positive. Other argument
                    // numbers always pass.
                    if (argNumber == 1 && !(PrimaryDeviceArgumentValue1 > 0)) 
                    {
                        return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Diameter;
                    }
                    break;
                // Rectangular flumes need positive first and second arguments, each reporting its
                // own message.
                case PrimaryDeviceType.Flume_Rectangular:    
                    switch(argNumber)
                    {
                        case 1:
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Width;
                            }
                            break;
                        case 2:
                            if(!(PrimaryDeviceArgumentValue2 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Height;
                            }
                            break;
                    }
                    break;
                // Parabolic flumes need all three of arguments 1 to 3 to be positive.
                case PrimaryDeviceType.Flume_Parabolic:
                    switch (argNumber)
                    {
                        case 1:
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_BottomWidth;
                            }
                            break;
                        case 2:
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Height;
                            }
                            break;
                        case 3:
                            if (!(PrimaryDeviceArgumentValue3 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_TopWidth;
                            }
                            break;
                    }
                    break;
                // Trapezoidal flumes check only arguments 1 and 2, which must be positive.
                case PrimaryDeviceType.Flume_Trapezoidal:
                    switch (argNumber)
                    {
                        case 1:
                            if (!(this.PrimaryDeviceArgumentValue1 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Width;
                            }
                            break;
                        case 2:
                            if (!(this.PrimaryDeviceArgumentValue2 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Height;
                            }
                            break;
                    }
                    break;
                case PrimaryDeviceType.Weir_Sharp_Crested_Triangular:
                    if (argNumber == 1)
                    {
                        // Only these listed values are allowed. Each is compared within 0.0001
                        // because the value is a float, so 45.00005 is accepted and 45.1 is
                        // rejected.
                        var vNotchAngleOptions = new[] { (float)22.5, (float)30, (float)45, (float)60, (float)90, (float)120 };
                        if (!vNotchAngleOptions.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Weir_Broad_Crested_Rectangular:
                    // The broad-crested rectangular, sharp-crested rectangular and sharp-crested
                    // trapezoidal weirs below share one rule: a positive first argument, with the
                    // crest-length message.
                    if (argNumber == 1 && !(PrimaryDeviceArgumentValue1 > 0))
                    {
                        return Properties.Resources.FL900_Programming_FlowSettings_FieldError_CrestLength;
                    }
                    break;
                case PrimaryDeviceType.Weir_Sharp_Crested_Rectangular:
                    if (argNumber == 1 && !(PrimaryDeviceArgumentValue1 > 0))
                    {
                        return Properties.Resources.FL900_Programming_FlowSettings_FieldError_CrestLength;
                    }
                    break;
                case PrimaryDeviceType.Weir_Sharp_Crested_Trapezoidal:
                    if (argNumber == 1 && !(PrimaryDeviceArgumentValue1 > 0))
                    {
                        return Properties.Resources.FL900_Programming_FlowSettings_FieldError_CrestLength;
                    }
                    break;
                case PrimaryDeviceType.Weir_Sharp_Crested_VNotch_and_Rectangular:
                    switch (argNumber)
                    {
                        case 1:
                            {
                                // Unlike the plain triangular weir's fixed list, any value in the
                                // inclusive range 22.5 to 120 is accepted here, so 22.5 and 120
                                // pass and 121 fails.
                                if (this.PrimaryDeviceArgumentValue1 < (float)22.5 || this.PrimaryDeviceArgumentValue1 > (float)120)
                                {
                                    return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidAngleValue;
                                }
                                break;
                            }
                        case 2:
                            // Inclusive range 0 to 24, so 0 and 24 pass while -0.1 and 24.1 fail.
                            if (this.PrimaryDeviceArgumentValue2 < 0 || this.PrimaryDeviceArgumentValue2 > 24)
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_VNotchHeight;
                            }
                            break;
                        case 3:
                            if (!(this.PrimaryDeviceArgumentValue3 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_CrestLength;
                            }
                            break;
                        case 4:
                            // The fourth argument must be 0 or 1 within 0.0001. For example,
                            // 1.00005 passes and 0.5 fails. The int options are promoted to float
                            // in the subtraction.
                            if (!new [] {0, 1}.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue4 - sz) < (float)0.0001))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidContractedValue;
                            }
                            break;
                    }
                    break;
                case PrimaryDeviceType.Weir_Free_Triangular:
                    if (argNumber == 1)
                    {
                        var inchOptions = new[] { (float)6, (float)8, (float)10, (float)12, (float)15 };
                        // Same tolerance match against a fixed list as the V-notch angles, here
                        // with five sizes.
                        if (!inchOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Flume_Free_Flow_Rectangular:
                    if(argNumber == 1)
                    {
                        // Nine allowed sizes, matched with the same 0.0001 float tolerance.
                        var inchOptions = new[] { (float)6, (float)8, (float)10, (float)12, (float)16, (float)20, (float)24, (float)30, (float)36 };
                        if (!inchOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Area_Velocity:
                    if(argNumber == 1)
                    {
                        // Inclusive range 0.01 to 35.99. For example, 0.01 passes, 0.005 fails and
                        // 36 fails.
                        if(this.PrimaryDeviceArgumentValue1 < (float)0.01 || this.PrimaryDeviceArgumentValue1 > (float)35.99)
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_DiameterRange;
                        }
                    }
                    break;
                case PrimaryDeviceType.Cipolletti_Trapezoidal:
                    if(argNumber == 1)
                    {
                        // Allowed-size list for this type, matched within 0.0001.
                        var inchOptions = new[] { (float)1, (float)2, (float)3, (float)6, (float)9, (float)12, (float)18, (float)24, (float)30, (float)36, (float)48, (float)60, (float)72, (float)84, (float)96, (float)108, (float)120, (float)144, (float)180, (float)240, (float)300, (float)360, (float)480, (float)600 };
                        if (!inchOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Flume_HS1:
                    if(argNumber == 1)
                    {
                        // HS1 allows sixteen sizes, and the HS2 list below adds 20, 54 and 66.
                        var inchOptions = new[] { (float)4, (float)6, (float)8, (float)10, (float)12, (float)15, (float)18, (float)21, (float)24, (float)27, (float)30, (float)36, (float)42, (float)48, (float)60, (float)72 };
                        if (!inchOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Flume_HS2:
                    if (argNumber == 1)
                    {
                        var inchOptions = new[] { (float)4, (float)6, (float)8, (float)10, (float)12, (float)15, (float)18, (float)20, (float)21, (float)24, (float)27, (float)30, (float)36, (float)42, (float)48, (float)54, (float)60, (float)66, (float)72 };
                        if (!inchOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Flume_H_Type:
                    if (argNumber == 1)
                    {
                        // Four allowed sizes, including fractional ones, matched within 0.0001 so
                        // that rounding of values such as 0.6 does not cause a mismatch.
                        var meterOptions = new[] { (float)0.4, (float)0.6, (float)0.8, (float)1};
                        if (!meterOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Flume_G_Type:
                    if (argNumber == 1)
                    {
                        // Eight allowed sizes with fractional steps such as 0.75 and 4.5, matched
                        // with the same tolerance.
                        var feetOptions = new[] { (float)0.5, (float)0.75, (float)1, (float)1.5, (float)2, (float)2.5, (float)3, (float)4.5 };
                        if (!feetOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Weir_Semicircular:
                    if(argNumber == 1)
                    {
                        // Only the two listed sizes are accepted.
                        var sizeOptions = new[] { (float)3, (float)4 };   
                        if (!sizeOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Flume_WSC_Type:
                    if (argNumber == 1)
                    {
                        // This list is identical to the Cipolletti_Trapezoidal list above.
                        var inchOptions = new[] { (float)1, (float)2, (float)3, (float)6, (float)9, (float)12, (float)18, (float)24, (float)30, (float)36, (float)48, (float)60, (float)72, (float)84, (float)96, (float)108, (float)120, (float)144, (float)180, (float)240, (float)300, (float)360, (float)480, (float)600 };
                        if (!inchOptions.Any(sz => Math.Abs(this.PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
                case PrimaryDeviceType.Flume_Rect_Suppr_Side_HFlume:
                    // Three positive dimensions are required, each with its own message.
                    switch(argNumber)
                    {
                        case 1:
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_ThroatWidth;
                            }
                            break;
                        case 2:
                            if(!(PrimaryDeviceArgumentValue2 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_ChannelWidth;
                            }
                            break;
                        case 3:
                            if(!(PrimaryDeviceArgumentValue3 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_ThroatLength;
                            }
                            break;
                    }
                    break;
                case PrimaryDeviceType.Flume_Circular_RCC:
                    // Only the first argument, which must be positive, is checked.
                    if(argNumber == 1 && !(PrimaryDeviceArgumentValue1 > 0))
                    {
                        return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Width;
                    }
                    break;
                case PrimaryDeviceType.Cipolletti_Trapezoidal_SI:
                    // A fixed list of five sizes, matched against the first argument within
                    // 0.0001.
                    var mSizeOptions = new[] { (float)50, (float)75, (float)100, (float)150, (float)200 };
                    if(!mSizeOptions.Any(sz => Math.Abs(PrimaryDeviceArgumentValue1 - sz) < (float)0.0001))
                    {
                        return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                    }
                    break;
                // For the Manning's types, arguments 4 and 5 are always checked as a positive
                // slope and roughness. Arguments not listed in a case always pass.
                case PrimaryDeviceType.Mannings_Equation:
                    switch(argNumber)
                    {
                        case 1:
                            if (!(this.PrimaryDeviceArgumentValue1 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Diameter;
                            }
                            break;
                        case 4:
                            if (!(this.PrimaryDeviceArgumentValue4 > 0))
                            {
                                return Properties.Resources.FL900_ViewModels_PrimaryDevices_Error_BadSlope;
                            }
                            break;
                        case 5:
                            if (!(this.PrimaryDeviceArgumentValue5 > 0))
                            {
                                return Properties.Resources.FL900_ViewModels_PrimaryDevices_Error_BadRoughness;
                            }
                            break;
                    }
                    break;
                case PrimaryDeviceType.Mannings_Equation_Rectangular:
                    switch (argNumber)
                    {
                        case 1:
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Width;
                            }
                            break;
                        case 2:
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Height;
                            }
                            break;
                        case 4:
                            if (!(PrimaryDeviceArgumentValue4 > 0))
                            {
                                return Properties.Resources.FL900_ViewModels_PrimaryDevices_Error_BadSlope;
                            }
                            break;
                        case 5:
                            if (!(PrimaryDeviceArgumentValue5 > 0))
                            {
                                return Properties.Resources.FL900_ViewModels_PrimaryDevices_Error_BadRoughness;
                            }
                            break;
                    }
                    break;
                case PrimaryDeviceType.Mannings_Equation_Elliptical:
                    switch (argNumber)
                    {
                        case 1:
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Width;
                            }
                            // The first argument also reports the height-and-width error so that
                            // both fields show it. With width 10, a height of 5 fails because 5 is
                            // not greater than 5, while 5.1 passes.
                            if(PrimaryDeviceArgumentValue1 > 0 && !(PrimaryDeviceArgumentValue2 > (PrimaryDeviceArgumentValue1 / 2)))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_HeightAndWidth;
                            }
                            break;
                        case 2:
                            // The height must exceed half the width. For example, width 8 needs a
                            // height above 4. With a width of 0 or less, any positive height
                            // satisfies this case.
                            if (!(PrimaryDeviceArgumentValue2 > (PrimaryDeviceArgumentValue1 / 2)))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_HeightAndWidth;
                            }
                            break;
                        case 4:
                            if (!(PrimaryDeviceArgumentValue4 > 0))
                            {
                                return Properties.Resources.FL900_ViewModels_PrimaryDevices_Error_BadSlope;
                            }
                            break;
                        case 5:
                            if (!(PrimaryDeviceArgumentValue5 > 0))
                            {
                                return Properties.Resources.FL900_ViewModels_PrimaryDevices_Error_BadRoughness;
                            }
                            break;
                    }
                    break;
                // Trapezoidal Manning's needs three positive dimensions plus the shared slope and
                // roughness rules.
                case PrimaryDeviceType.Mannings_Equation_Trapezoidal:
                    switch (argNumber)
                    {
                        case 1:
                            if (!(PrimaryDeviceArgumentValue1 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_BottomWidth;
                            }
                            break;
                        case 2:
                            if (!(PrimaryDeviceArgumentValue2 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_Height;
                            }
                            break;
                        case 3:
                            if (!(PrimaryDeviceArgumentValue3 > 0))
                            {
                                return Properties.Resources.FL900_Programming_FlowSettings_FieldError_TopWidth;
                            }
                            break;
                        case 4:
                            if (!(PrimaryDeviceArgumentValue4 > 0))
                            {
                                return Properties.Resources.FL900_ViewModels_PrimaryDevices_Error_BadSlope;
                            }
                            break;
                        case 5:
                            if (!(PrimaryDeviceArgumentValue5 > 0))
                            {
                                return Properties.Resources.FL900_ViewModels_PrimaryDevices_Error_BadRoughness;
                            }
                            break;
                    }
                    break;
                case PrimaryDeviceType.Flume_Parshall:
                    if (argNumber == 1)
                    {
                        // Argument 2 and argument 1 are joined as "{argument2}x{argument1}" using
                        // default float formatting, and the result must exactly match a listed
                        // pair. For example, 36 and 4 give "36x4", which passes, while 36.5 and 4
                        // give "36.5x4", which fails. Because the check runs only for argNumber 1,
                        // an invalid second argument shows its error on the first field.
                        var parshallOptions = new [] { "18x1", "18x2", "18x4", "18x8", "36x2", "36x4", "36x8", "36x16", "54x3", "54x6", "54x12" };
                        string selectedParshallSet = string.Format("{0}x{1}", PrimaryDeviceArgumentValue2, PrimaryDeviceArgumentValue1);
                        if (!parshallOptions.Contains(selectedParshallSet))
                        {
                            return Properties.Resources.FL900_Programming_FlowSettings_FieldError_InvalidSize;
                        }
                    }
                    break;
            }
            // Reached when the device type has no rule for this argument number or every
            // applicable rule passed.
            return null;
        }
    }
}

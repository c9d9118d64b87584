/*
 * Gives settings wrapper classes change notification, reflection-based validation and a
 * modified-flags state. A derived class calls OnSettingChanged whenever a wrapped value changes,
 * which raises PropertyChanged for that name and then ORs NonDestructiveModified into the flags.
 * ClearProgramSettingsModifiedFlags resets the flags. Both Validate overloads walk the public
 * non-indexed properties and ask the indexer for an error on each, so the result depends on what a
 * derived class's indexer override returns.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Change notification, validation and the program-modified flags shared by the input, output,
    /// channel alarm and alarm recipient wrappers; each derived class adds the settings it wraps.
    /// </summary>
    public abstract class SettingsWrapperBase :
        INotifyPropertyChanged, IDataErrorInfo, Infrastructure.ValidationRules.IValidateData, Infrastructure.ValidationRules.IValidateDataWithErrorMessages
    {
        private SettingsModifiedType _programSettingsModifiedFlags;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        public virtual string this[string columnName]
        {
            get { return null; }
        }

        #endregion

        public bool Validate()
        {
            // The filter drops the indexer itself, while inherited properties such as Error and
            // ProgramSettingsModifiedFlags are still checked by name; the method returns true as
            // soon as it is clear that no name yields an error.
            return GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).All(p => this[p.Name] == null);
        }

        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;
            foreach (PropertyInfo p in GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
            {
                if (this[p.Name] != null)
                {
                    // Each failing property adds a line such as "\nLevel in SomeWrapper", so an
                    // empty message means every property passed.
                    errorMessage = errorMessage + "\n" + p.Name + " in " + GetType().Name;
                }
            }
            return errorMessage == string.Empty;
        }

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            protected set
            {
                // Clearing always wins; otherwise a value whose bits are all present is a no-op.
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != SettingsModifiedType.NothingModified &&
                    value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                // A value that is a subset of the current bits is ignored. For example, if the
                // current flags are NonDestructive and OnSettingChanged passes NonDestructive
                // again, nothing happens and no event is raised. A single bit therefore cannot be
                // dropped here; only a full clear resets the flags.
                if ((_programSettingsModifiedFlags & value) == value)
                {
                    return;
                }

                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// Marks the settings modified and tells listeners which value changed.
        /// </summary>
        protected void OnSettingChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
            // The |= reads the current flags first, so Destructive plus NonDestructive is stored
            // rather than replacing Destructive; the flags event follows the setting's own event.
            ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
        }
    }
}

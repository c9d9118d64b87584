namespace Garlavia.Melmedor.Infrastructure.Events
{
    using System.ComponentModel;

    /// <summary>
    /// Provides event data for the PropertyChanged event, inlcuding both the NewValue
    /// and the OldValue
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PropertyChangedExtendedEventArgs<T> : PropertyChangedEventArgs
    {
        public T OldValue { get; private set; }

        public T NewValue { get; private set; }

        /// <summary>
        /// Handlers receive this as PropertyChangedEventArgs and must cast to it, with the matching
        /// T, to read the values.
        /// </summary>
        public PropertyChangedExtendedEventArgs(string propertyName, T oldValue, T newValue)
            : base(propertyName)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}

/*
 * Defines the six selectable date/time display formats: month-day-year, year-month-day and
 * day-month-year, each with 12-hour or 24-hour time. A static constructor builds AllTimeFormats
 * once, pairing each TimeFormatEnum id with a DateTimeFormatInfo holding its patterns.
 * LocalizationManager offers this list and places the chosen DateTimeFormatInfo into the UI
 * culture. Description is read from resources on every access. Each instance raises
 * PropertyChanged for Description whenever CultureManager's UI culture changes, so bound labels
 * follow a language switch.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Infralution.Localization.Wpf;

using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Localization
{
    public class TimeFormat : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Public Properties

        /// <summary>
        /// Order matters: index 0 (month first, 12-hour) is the default LocalizationManager falls
        /// back to.
        /// </summary>
        public static IList<TimeFormat> AllTimeFormats { get; private set; }

        public TimeFormatEnum Id { get; private set; }

        public string Description { get { return GetDescription(Id); } }

        // Resolución 01-31: Formato fecha
        public DateTimeFormatInfo DateTimeFormatInfo { get; private set; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// The handler is attached to a static event, so each instance stays referenced by
        /// CultureManager's handler list.
        /// </summary>
        public TimeFormat()
        {
            /* http://www.wpfglobalization.com/documentation/AspxFiles/UICultureChangedEventArgsClass.htm
             * Se puede hacer binding a Description, por lo que en lugar de realizar en cada belmento el binding al evento UICultureChangedEventArgsClass
             * para que se recarge, lo hacemos aquí en el constructor.
             */
            CultureManager.UICultureChanged += (sender, args) => OnPropertyChanged("Description");
        }

        static TimeFormat()
        {
            AllTimeFormats = new List<TimeFormat>();

            // Resolución 01-31: Formato fecha

            System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo()
            {
                LongDatePattern = "MM/dd/yyyy",
                LongTimePattern = "hh:mm:ss tt",
                ShortDatePattern = "MM/dd/yyyy",
                ShortTimePattern = "h:mm tt",
                YearMonthPattern = "MM/yyyy",
                FullDateTimePattern = "MM/dd/yyyy hh:mm tt"
            };

            // "hh" is a zero-padded 12-hour value and "tt" is the AM/PM designator. 14:05 shows
            // "02:05:00 PM" in the long form and "2:05 PM" in the short form.
            AllTimeFormats.Add(new TimeFormat() { Id = TimeFormatEnum.Mmddyyyy12H, DateTimeFormatInfo = dtfi });


            dtfi = new System.Globalization.DateTimeFormatInfo()
            {
                LongDatePattern = "MM/dd/yyyy",
                LongTimePattern = "HH:mm:ss",
                ShortDatePattern = "MM/dd/yyyy",
                ShortTimePattern = "H:mm",
                YearMonthPattern = "MM/yyyy",
                FullDateTimePattern = "MM/dd/yyyy HH:mm"
            };

            // "HH" is 24-hour, so 14:05 shows "14:05:00" in the long form and "14:05" in the short
            // form.
            AllTimeFormats.Add(new TimeFormat() { Id = TimeFormatEnum.Mmddyyyy24H, DateTimeFormatInfo = dtfi });

            dtfi = new System.Globalization.DateTimeFormatInfo()
            {
                LongDatePattern = "yyyy/MM/dd",
                LongTimePattern = "hh:mm:ss tt",
                ShortDatePattern = "yyyy/MM/dd",
                ShortTimePattern = "h:mm tt",
                YearMonthPattern = "yyyy/MM",
                FullDateTimePattern = "yyyy/MM/dd hh:mm tt"
            };

            // Year first. "/" is replaced by the culture's DateSeparator when formatting.
            AllTimeFormats.Add(new TimeFormat() { Id = TimeFormatEnum.Yyyymmdd12H, DateTimeFormatInfo = dtfi });


            dtfi = new System.Globalization.DateTimeFormatInfo()
            {
                LongDatePattern = "yyyy/MM/dd",
                LongTimePattern = "HH:mm:ss",
                ShortDatePattern = "yyyy/MM/dd",
                ShortTimePattern = "H:mm",
                YearMonthPattern = "yyyy/MM",
                FullDateTimePattern = "yyyy/MM/dd HH:mm"
            };

            AllTimeFormats.Add(new TimeFormat() { Id = TimeFormatEnum.Yyyymmdd24H, DateTimeFormatInfo = dtfi });

            dtfi = new System.Globalization.DateTimeFormatInfo()
            {
                LongDatePattern = "dd/MM/yyyy",
                LongTimePattern = "hh:mm:ss tt",
                ShortDatePattern = "dd/MM/yyyy",
                ShortTimePattern = "h:mm tt",
                YearMonthPattern = "MM/yyyy",
                FullDateTimePattern = "dd/MM/yyyy hh:mm tt"
            };

            // Day first. YearMonthPattern keeps month before year, the same as the month-first
            // formats.
            AllTimeFormats.Add(new TimeFormat() { Id = TimeFormatEnum.Ddmmyyyy12H, DateTimeFormatInfo = dtfi });


            dtfi = new System.Globalization.DateTimeFormatInfo()
            {
                LongDatePattern = "dd/MM/yyyy",
                LongTimePattern = "HH:mm:ss",
                ShortDatePattern = "dd/MM/yyyy",
                ShortTimePattern = "H:mm",
                YearMonthPattern = "MM/yyyy",
                FullDateTimePattern = "dd/MM/yyyy HH:mm"
            };

            AllTimeFormats.Add(new TimeFormat() { Id = TimeFormatEnum.Ddmmyyyy24H, DateTimeFormatInfo = dtfi });
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// An Id outside the six listed values gives an empty Description.
        /// </summary>
        private string GetDescription(TimeFormatEnum timeFormatEnum)
        {
            switch (timeFormatEnum)
            {
                case TimeFormatEnum.Mmddyyyy12H:
                    return Resources.Infrastructure_Localization_TimeFormat_MMDDYY12H_Description;
                case TimeFormatEnum.Mmddyyyy24H:
                    return Resources.Infrastructure_Localization_TimeFormat_MMDDYY24H_Description;
                case TimeFormatEnum.Yyyymmdd12H:
                    return Resources.Infrastructure_Localization_TimeFormat_YYMMDD12H_Description;
                case TimeFormatEnum.Yyyymmdd24H:
                    return Resources.Infrastructure_Localization_TimeFormat_YYMMDD24H_Description;
                case TimeFormatEnum.Ddmmyyyy12H:
                    return Resources.Infrastructure_Localization_TimeFormat_DDMMYY12H_Description;
                case TimeFormatEnum.Ddmmyyyy24H:
                    return Resources.Infrastructure_Localization_TimeFormat_DDMMYY24H_Description;
            }

            // Por si acaso, esto no se produciría.
            return string.Empty;
        }

        #endregion Private Methods
        /// <summary>
        /// Used only to announce Description after a UI culture change. Id and DateTimeFormatInfo
        /// raise no notifications.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

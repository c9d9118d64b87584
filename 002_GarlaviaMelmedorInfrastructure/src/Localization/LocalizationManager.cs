/*
 * Holds the user's choice of language, decimal symbol and date/time format. It loads them from
 * application settings, resets unsupported values to defaults, and publishes them as
 * CultureManager.UICulture. Its IEditableObject methods work as follows: BeginEdit snapshots the
 * selections, CancelEdit restores the snapshot and reapplies the culture, and EndEdit saves,
 * re-snapshots and reinitializes. A language change switches UICulture immediately, while the
 * decimal symbol and time format take effect only through SetCulture. The constructor subscribes
 * to its own PropertyChanged last, so loading settings does not trigger that switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;

using Microsoft.Practices.Prism.Logging;

using Infralution.Localization.Wpf;

using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Localization
{
    /// <summary>
    /// Shared creation policy means MEF hands every importer the same instance and the same
    /// selections.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LocalizationManager : INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// Fallback for a stored language that is not among NeutralCultures. It is also always
        /// appended to that list.
        /// </summary>
        private const string DefaultLanguageCode = "en";

        public event PropertyChangedEventHandler PropertyChanged;

        #region Public Properties

        public IApplicationSettings ApplicationSettings { get; private set; }

        protected ILoggerFacade Logger { get; set; }

        public IList<CultureInfo> NeutralCultures { get; private set; }

        /// <summary>
        /// The Original* values are the snapshot taken by BeginEdit, compared by
        /// HaveSettingsChanged and restored by CancelEdit.
        /// </summary>
        private CultureInfo OriginalNeutralCulture { get; set; }

        private CultureInfo _selectedNeutralCulture;
        public CultureInfo SelectedNeutralCulture
        {
            get { return _selectedNeutralCulture; }
            set
            {
                _selectedNeutralCulture = value;
                OnPropertyChanged("SelectedNeutralCulture");
            }
        }

        public IList<string> SupportedDecimalSymbols { get; set; }

        private string OriginalDecimalSymbol { get; set; }

        private string _selectedDecimalSymbol;
        public string SelectedDecimalSymbol
        {
            get { return _selectedDecimalSymbol; }
            set
            {
                _selectedDecimalSymbol = value;
                OnPropertyChanged("SelectedDecimalSymbol");
            }
        }

        public IList<TimeFormat> SupportedTimeFormats { get; set; }

        public TimeFormat OriginalTimeFormat { get; set; }

        private TimeFormat _selectedTimeFormat;
        public TimeFormat SelectedTimeFormat
        {
            get { return _selectedTimeFormat; }
            set
            {
                _selectedTimeFormat = value;
                OnPropertyChanged("SelectedTimeFormat");
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Index 0 (".") is the default whenever the stored decimal symbol is missing or
        /// unsupported.
        /// </summary>
        private readonly string[] _supportedDecimalSymbols = new[] { ".", "," };

        #region Public Constructors
        [ImportingConstructor]
        public LocalizationManager(ILoggerFacade logger, IApplicationSettings applicationSettings)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            if (applicationSettings == null)
            {
                throw new ArgumentNullException("applicationSettings");
            }

            Logger = logger;
            ApplicationSettings = applicationSettings;

            // La lista de idiomas soportados está en el occre de la aplicación, pero se incluye culture de cada idioma, culture que no está incluido en el núcleo.
            NeutralCultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .Where(c => Resources.ResourceManager.GetResourceSet(c, true, false) != null && c.Name != string.Empty)
                .OrderBy(c => c.NativeName)
                .ToList();
            // AQUI es donde se añade culture de cada idioma.
            // La única que no tenía definida en el occre era inglés, de momento sólo se ha añadido esta culture
            // hay que hacerlo con cada culture que se lance.
            NeutralCultures.Add(new CultureInfo(DefaultLanguageCode));
            // Sorted again so the appended culture takes its place by NativeName.
            NeutralCultures = NeutralCultures.OrderBy(c => c.NativeName).ToList();

            // Los símbolos están definidos ya en core.
            SupportedDecimalSymbols = new List<string>(_supportedDecimalSymbols);
            // The static list from TimeFormat. Its first entry is the default format.
            SupportedTimeFormats = TimeFormat.AllTimeFormats;

            // Must run before BeginEdit so the snapshot holds the loaded values.
            LoadSettings();

            BeginEdit();

            // Subscribed last, so the selections assigned in LoadSettings do not switch UICulture
            // during construction.
            PropertyChanged += OnLocalizationSettingsChanged;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Compares by culture Name and format Id, not by reference. Example: original "es" and
        /// selected "en" give true.
        /// </summary>
        public bool HaveSettingsChanged()
        {
            if (OriginalNeutralCulture.Name != SelectedNeutralCulture.Name)
            {
                return true;
            }

            if (OriginalDecimalSymbol != SelectedDecimalSymbol)
            {
                return true;
            }

            if (OriginalTimeFormat.Id != SelectedTimeFormat.Id)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Llamar al principio de arrancar la aplicación, antes de que se creen las Window.
        /// Establece el formato de fecha y en todos los controles que se creen. Sino no lo puede cambiar nunca.
        /// </summary>
        public void InitializeCulture()
        {
            // Publishes the full culture first, because the reflection steps below read
            // CultureManager.UICulture.
            SetCulture();

            // Mágicaaaaaaa! Esta es la forma de resolver un bug que tienen las aplicaciones WPF
            // Al aplicar un culture dinámico con DelayedBinding, los controles que no son UserControl no actualizan los datos.
            // Esto es debido a que el culture se escribe en una propiedad que presenta este comportamiento en el código de WPF.
            // http://channel9.msdn.com/Forums/TechOff/Bug-WPF-DynamicResource-with-static-class/8f60a0fc-28dd-4db6-abfa-a09b9a013dbc

            var defMetaData = typeof(PropertyMetadata).GetField("_defaultValue", BindingFlags.NonPublic | BindingFlags.Instance);

            // Each GetField returns null if the private field does not exist, and the matching
            // assignment is then skipped.
            var langField = typeof(XmlLanguage).GetField("_equivalentCulture", BindingFlags.NonPublic | BindingFlags.Instance);
            var langField2 = typeof(XmlLanguage).GetField("_specificCulture", BindingFlags.NonPublic | BindingFlags.Instance);
            var langField3 = typeof(XmlLanguage).GetField("_compatibleCulture", BindingFlags.NonPublic | BindingFlags.Instance);
            // The XmlLanguage for the culture's IETF tag, whose cached cultures are overwritten
            // below with the customised UI culture.
            var xmlLang = XmlLanguage.GetLanguage(CultureManager.UICulture.IetfLanguageTag);
            if (langField != null)
            {
                langField.SetValue(xmlLang, CultureManager.UICulture);
            }

            if (langField2 != null)
            {
                langField2.SetValue(xmlLang, CultureManager.UICulture);
            }

            if (langField3 != null)
            {
                langField3.SetValue(xmlLang, CultureManager.UICulture);
            }

            if (defMetaData != null)
            {
                // Replaces the default value of FrameworkElement.LanguageProperty, so elements
                // without an explicit Language take this XmlLanguage.
                defMetaData.SetValue(FrameworkElement.LanguageProperty.DefaultMetadata, xmlLang);
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void LoadSettings()
        {
            // Missing settings are seeded. The language comes from the installed UI culture's
            // two-letter name, for example "es".
            if (!ApplicationSettings.SettingExists("LocalizationLanguage"))
            {
                ApplicationSettings["LocalizationLanguage"] = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
            }

            if (!ApplicationSettings.SettingExists("LocalizationDecimalSymbol"))
            {
                ApplicationSettings["LocalizationDecimalSymbol"] = _supportedDecimalSymbols[0];
            }

            if (!ApplicationSettings.SettingExists("LocalizationTimeFormat"))
            {
                ApplicationSettings["LocalizationTimeFormat"] = SupportedTimeFormats[0].Id.ToString();
            }

            // Chequemaos que los valores están dentro de los definidos, sino a los de por defecto.
            if (NeutralCultures.All(c => c.Name != ApplicationSettings["LocalizationLanguage"]))
            {
                // A stored code matching no culture Name, for example "xx", becomes "en".
                ApplicationSettings["LocalizationLanguage"] = DefaultLanguageCode;
            }

            if (_supportedDecimalSymbols.All(s => s != ApplicationSettings["LocalizationDecimalSymbol"]))
            {
                // Any symbol other than "." or "," is reset to ".".
                ApplicationSettings["LocalizationDecimalSymbol"] = _supportedDecimalSymbols[0];
            }

            if (SupportedTimeFormats.All(f => f.Id.ToString() != ApplicationSettings["LocalizationTimeFormat"]))
            {
                // An unknown format Id is reset to the first format in the list.
                ApplicationSettings["LocalizationTimeFormat"] = SupportedTimeFormats[0].Id.ToString();
            }

            // Looked up by two-letter name. FirstOrDefault yields null if nothing matches.
            SelectedNeutralCulture = NeutralCultures
                .FirstOrDefault(c => c.TwoLetterISOLanguageName == ApplicationSettings["LocalizationLanguage"]);
            SelectedDecimalSymbol = ApplicationSettings["LocalizationDecimalSymbol"];
            SelectedTimeFormat = SupportedTimeFormats
                .FirstOrDefault(f => f.Id.ToString() == ApplicationSettings["LocalizationTimeFormat"]);
        }

        public void SetCulture()
        {
            // Builds a new culture from the selected language with user overrides allowed. It
            // replaces the decimal separator and the whole DateTimeFormat with the chosen
            // TimeFormat's DateTimeFormatInfo.
            CultureInfo ci = new CultureInfo(SelectedNeutralCulture.Name, true)
            {
                NumberFormat ={ NumberDecimalSeparator = SelectedDecimalSymbol},
                DateTimeFormat = SelectedTimeFormat.DateTimeFormatInfo
            };

            // Separador de fecha
            if (ci.TwoLetterISOLanguageName == "de")
            {
                // "/" in the patterns stands for the culture's date separator, so for German
                // "dd/MM/yyyy" renders as dd.MM.yyyy.
                ci.DateTimeFormat.DateSeparator = ".";
            }

            // Keeps list items apart from decimals: a "," decimal gives ";" lists, and a "."
            // decimal gives "," lists.
            ci.TextInfo.ListSeparator = SelectedDecimalSymbol == "," ? ";" : ",";
            // The TimeFormat patterns come from a culture-independent DateTimeFormatInfo with
            // invariant month names. Month names are therefore copied from the specific culture
            // for the language, for example "es" gives Spanish months.
            var ciEn = CultureInfo.CreateSpecificCulture(ci.TwoLetterISOLanguageName);
            ci.DateTimeFormat.MonthNames = ciEn.DateTimeFormat.MonthNames;
            ci.DateTimeFormat.MonthGenitiveNames = ciEn.DateTimeFormat.MonthGenitiveNames;
            // TimeFormat instances listen to UICultureChanged to refresh their descriptions.
            CultureManager.UICulture = ci;
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void OnLocalizationSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedNeutralCulture":
                    // Switches right away to the plain neutral culture. The decimal and time
                    // overrides return only when SetCulture runs, through InitializeCulture or
                    // CancelEdit.
                    CultureManager.UICulture = SelectedNeutralCulture;
                    break;
            }
        }
        #endregion Private Methods

        #region IEditableObject

        public void BeginEdit()
        {
            OriginalNeutralCulture = SelectedNeutralCulture;
            OriginalDecimalSymbol = SelectedDecimalSymbol;
            OriginalTimeFormat = SelectedTimeFormat;
        }

        public void CancelEdit()
        {
            // Writes the backing fields directly, so no PropertyChanged fires and
            // OnLocalizationSettingsChanged does not run. SetCulture then rebuilds the full
            // culture.
            _selectedNeutralCulture = OriginalNeutralCulture;
            _selectedDecimalSymbol = OriginalDecimalSymbol;
            _selectedTimeFormat = OriginalTimeFormat;

            SetCulture();
        }

        public void EndEdit()
        {
            // Persists the language as its two-letter name, the same form LoadSettings looks up.
            ApplicationSettings["LocalizationLanguage"] = SelectedNeutralCulture.TwoLetterISOLanguageName;
            ApplicationSettings["LocalizationDecimalSymbol"] = SelectedDecimalSymbol;
            ApplicationSettings["LocalizationTimeFormat"] = SelectedTimeFormat.Id.ToString();

            // A new snapshot, so HaveSettingsChanged returns false until the next change.
            BeginEdit();

            InitializeCulture();
        }

        #endregion IEditableObject
    }
}

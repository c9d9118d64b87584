namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string Infrastructure_Data_DataCalcTypes_Minimum {
            get {
                return ResourceManager.GetString("Infrastructure_Data_DataCalcTypes_Minimum", resourceCulture);
            }
        }
        
        public static string Infrastructure_Data_DataCalcTypes_None {
            get {
                return ResourceManager.GetString("Infrastructure_Data_DataCalcTypes_None", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Decimal_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Decimal_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Flow_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Flow_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Language_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Language_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Length_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Length_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Rain_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Rain_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Temperature_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Temperature_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Time_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Time_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Velocity_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Velocity_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationUnits_Volume_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_ApplicationU" +
                        "nits_Volume_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_AutomaticallyGoToSelection {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Automaticall" +
                        "yGoToSelection", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Cancel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Cancel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Cancel_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Cancel_Toolt" +
                        "ip", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DefaultLogChannelUnitOptions_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DefaultLogCha" +
                        "nnelUnitOptions_Content", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DefaultLogChannelUnitOptions_OptionDescription_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DefaultLogCha" +
                        "nnelUnitOptions_OptionDescription_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DefaultLogChannelUnitOptions_UsePreferredUnits_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DefaultLogCha" +
                        "nnelUnitOptions_UsePreferredUnits_Content", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DefaultLogChannelUnitOptions_UseSiteProgramSettingUnits_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DefaultLogCha" +
                        "nnelUnitOptions_UseSiteProgramSettingUnits_Content", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DisplayMenu {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_DisplayMenu", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Language_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Language_Con" +
                        "tent", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_LanguageUnits_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_LanguageUnit" +
                        "s_Content", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_PreferredUnits_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_PreferredUnit" +
                        "s_Content", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Save {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Save", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Save_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Save_Tooltip", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_StartupOption_Title {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_StartupOptio" +
                        "n_Title", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_StartupOptions_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_StartupOptio" +
                        "ns_Content", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_StartupOptionWarningMessage {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_StartupOptio" +
                        "nWarningMessage", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Titlebar {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_Titlebar", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_TooltipMessage {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogView_TooltipMessage", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_CancelSettings_Msg {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_CancelSe" +
                        "ttings_Msg", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_CancelSettings_Title {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_CancelSe" +
                        "ttings_Title", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_OpenLog_Msg {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_OpenLog_M" +
                        "sg", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_OpenLog_Title {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_OpenLog_T" +
                        "itle", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_SaveSettings_Msg {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_SaveSettin" +
                        "gs_Msg", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_SaveSettings_Title {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_SaveSettin" +
                        "gs_Title", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_Warning_LocalizationChanged {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_Warning_" +
                        "LocalizationChanged", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_Cancel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_Cancel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_ConnectButtonLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_ConnectButtonLabe" +
                        "l", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_ConnectButtonTooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_ConnectButtonTool" +
                        "tip", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_InstrumentTypeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_InstrumentTypeLabe" +
                        "l", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_TitlebarCaption {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogView_TitlebarCaption", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogViewModel_ConnectError_Message {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogViewModel_ConnectError_" +
                        "Message", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogViewModel_DetectingHardwareMsg {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogViewModel_DetectingH" +
                        "ardwareMsg", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_CancelButton_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_CancelButton_Content", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_SaveButton_Content {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_SaveButton_Content", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_SettingsSectionHeader_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_SettingsSectionHeader_Text" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_TitleBar_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_TitleBar_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_UnitGrid_Channel_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_UnitGrid_Channel_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_UnitGrid_Units_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_LogChannelUnits_LogChannelUnitsView_UnitGrid_Units_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_PasswordDialog_PasswordDialogView_InvalidPassword_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_PasswordDialog_PasswordDialogView_InvalidPassword_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_PasswordDialog_PasswordDialogView_Password_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_PasswordDialog_PasswordDialogView_Password_Text", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_PasswordDialog_PasswordDialogView_TitlebarCaption {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_PasswordDialog_PasswordDialogView_TitlebarCaption", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_AdvancedLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_AdvancedLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_Cancel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_Cancel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_SelectButtonLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_SelectButtonLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_SelectButtonTooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_SelectButtonToolti" +
                        "p", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_StandardLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_StandardLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_TitlebarCaption {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_SelectInstrument_SelectInstrumentDialogView_TitlebarCaption", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_TabularDataExportDialogView_CancelButtonLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_TabularDataExportDialogView_CancelButtonLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_TabularDataExportDialogView_CommaSeparatedValues {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_TabularDataExportDialogView_CommaSeparatedValues", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_TabularDataExportDialogView_CtrlCMessage {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_TabularDataExportDialogView_CtrlCMessage", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_TabularDataExportDialogView_TabSeparatedValues {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_TabularDataExportDialogView_TabSeparatedValues", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_TabularDataExportDialogView_ToClipboardSelectedRows {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_TabularDataExportDialogView_ToClipboardSelectedRows", resourceCulture);
            }
        }
        
        public static string Infrastructure_Dialogs_TabularDataExportDialogView_ToFileAllRows {
            get {
                return ResourceManager.GetString("Infrastructure_Dialogs_TabularDataExportDialogView_ToFileAllRows", resourceCulture);
            }
        }
        
        public static string Infrastructure_Exceptions_AppException_DefaultMessage {
            get {
                return ResourceManager.GetString("Infrastructure_Exceptions_AppException_DefaultMessage", resourceCulture);
            }
        }
        
        public static string Infrastructure_Exceptions_AppException_EndOfInnerStackTrace_Message {
            get {
                return ResourceManager.GetString("Infrastructure_Exceptions_AppException_EndOfInnerStackTrace_Message", resourceCulture);
            }
        }
        
        public static string Infrastructure_Exceptions_ConnectException_DefaultDeviceType {
            get {
                return ResourceManager.GetString("Infrastructure_Exceptions_ConnectException_DefaultDeviceType", resourceCulture);
            }
        }
        
        public static string Infrastructure_Exceptions_ConnectException_DefaultMessage {
            get {
                return ResourceManager.GetString("Infrastructure_Exceptions_ConnectException_DefaultMessage", resourceCulture);
            }
        }
        
        public static string Infrastructure_Exceptions_DisconnectException_DefaultDeviceType {
            get {
                return ResourceManager.GetString("Infrastructure_Exceptions_DisconnectException_DefaultDeviceType", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Data {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Data", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Instrument {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Instrument", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_LogViewer {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_LogViewer", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_None {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_None", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_ProgramEditor {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_ProgramEditor", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Reports {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ApplicationSectionTypeExtension_Reports", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputAName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputAName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputBName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputBName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputOnBoardName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputOnBoardName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_BinsName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_BinsName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_CabinetTemperature1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_CabinetTemperature1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_CabinetTemperatureFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_CabinetTemperatureFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_CabinetTemperatureShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_CabinetTemperatureShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ConductivityTemperatureFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ConductivityTemperatureFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ConductivityTemperatureShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ConductivityTemperatureShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenFullName", resourceCulture);
            }
        }
    }
}

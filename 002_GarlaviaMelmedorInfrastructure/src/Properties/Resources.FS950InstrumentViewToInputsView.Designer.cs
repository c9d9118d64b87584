namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FS950_Views_FS950InstrumentView_Time {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Time", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_TotalizersLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_TotalizersLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_ViewNotAvailable_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_ViewNotAvailable_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_WriteToLogger {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_WriteToLogger", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_WriteToLogger_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_WriteToLogger_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ProgramEditorView_ViewNotAvailable_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ProgramEditorView_ViewNotAvailable_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateInternalDigitalOutput1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateInternalDigitalOutput1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateInternalDigitalOutput2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateInternalDigitalOutput2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateInternalRelay1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateInternalRelay1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateInternalRelay2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateInternalRelay2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateIO9000Relay1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateIO9000Relay1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateIO9000Relay2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateIO9000Relay2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateIO9000Relay3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateIO9000Relay3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ActivateIO9000Relay4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ActivateIO9000Relay4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_AddLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_AddLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_AddLabel_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_AddLabel_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_AlarmActionLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_AlarmActionLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_AlarmActionsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_AlarmActionsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_AlarmActionTypeLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_AlarmActionTypeLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_AlarmTypeLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_AlarmTypeLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_AlarmTypesLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_AlarmTypesLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ChannelAlarmCountLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ChannelAlarmCountLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ChannelAlarmsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ChannelAlarmsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_ChannelLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_ChannelLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_DeadbandLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_DeadbandLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_DeleteLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_DeleteLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_DeleteLabel_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_DeleteLabel_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_EmailFromLogger {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_EmailFromLogger", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_EmailFromServer {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_EmailFromServer", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_EmailRecipientsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_EmailRecipientsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_InternalDigitalInput1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_InternalDigitalInput1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_InternalDigitalInput2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_InternalDigitalInput2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_IO9000DigitalInput1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_IO9000DigitalInput1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_IO9000DigitalInput2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_IO9000DigitalInput2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_IO9000DigitalInput3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_IO9000DigitalInput3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_IO9000DigitalInput4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_IO9000DigitalInput4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_LoginAlarmLog {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_LoginAlarmLog", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_LowMainPower {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_LowMainPower", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_LowRTCBattery {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_LowRTCBattery", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_LowSlateMemory {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_LowSlateMemory", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_MaxChannelAlarms {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_MaxChannelAlarms", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_NoChannelSelectedMessage {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_NoChannelSelectedMessage", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_RecipientsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_RecipientsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SecCallIntv {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SecCallIntv", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SecLogIntv {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SecLogIntv", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SensorIDError {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SensorIDError", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SensorTimeout {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SensorTimeout", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SlateMemoryFull {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SlateMemoryFull", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SMSFromLogger {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SMSFromLogger", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SMSFromServer {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SMSFromServer", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SystemAlarmCount {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SystemAlarmCount", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_SystemAlarmsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_SystemAlarmsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_TimePeriodLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_TimePeriodLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_TriggerLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_TriggerLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsView_TriggerSampler {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsView_TriggerSampler", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramAlarmsViewMobileRecipientsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramAlarmsViewMobileRecipientsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_BaudRateTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_BaudRateTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_EnableModemTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_EnableModemTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_LocalSettingsTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_LocalSettingsTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ModbusAddressTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ModbusAddressTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ModbusMapButton_Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ModbusMapButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ModbusMapButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ModbusMapButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ModemDiagnostics {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ModemDiagnostics", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ModemDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ModemDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ModemFrequencyTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ModemFrequencyTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ModemTypeTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ModemTypeTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_NetworkProviderTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_NetworkProviderTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ParityTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ParityTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_PrimaryCallIntervalTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_PrimaryCallIntervalTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_RemoteSettingsTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_RemoteSettingsTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_SecondaryCallIntervalTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_SecondaryCallIntervalTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ServerIPAddressTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ServerIPAddressTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ServerPortNumberTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ServerPortNumberTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_ServerVerificationCodeTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_ServerVerificationCodeTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_SMSServiceCenterTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_SMSServiceCenterTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_SMSToEmailGatewayTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_SMSToEmailGatewayTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramCommunicationsView_TimeZoneLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramCommunicationsView_TimeZoneLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_AnalogInputsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_AnalogInputsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_EnableLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_EnableLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_IO9000EnabledCheckboxLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_IO9000EnabledCheckboxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_LocationLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_LocationLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_LogChannelCountLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_LogChannelCountLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_LoggerSelectChannelMessage {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_LoggerSelectChannelMessage", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_Port1Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_Port1Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_Port2Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_Port2Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_Port3Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_Port3Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_Port4Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_Port4Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_PortAssignmentsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_PortAssignmentsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_PrimaryIntervalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_PrimaryIntervalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_SecondaryIntervalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_SecondaryIntervalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_SelectChannelUnits {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_SelectChannelUnits", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_SelectLogChannelsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_SelectLogChannelsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_SiteIDLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_SiteIDLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramGeneralSettingsView_UnitLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramGeneralSettingsView_UnitLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_20mALabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_20mALabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_4mALabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_4mALabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ACRelayLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ACRelayLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ACRelayLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ACRelayLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ACRelayLabel3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ACRelayLabel3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ACRelayLabel4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ACRelayLabel4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ActiveTriggerlLabel4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogInternal1Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogInternal1Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogInternal2Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogInternal2Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogInternal3Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogInternal3Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogInternalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogInternalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogIO90001Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogIO90001Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogIO90002Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogIO90002Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AnalogLabel3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AnalogLabel3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AppliesToAllInternalDigitalInputs {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AppliesToAllInternalDigitalInputs", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_AppliesToAllIO9000DigitalInputs {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_AppliesToAllIO9000DigitalInputs", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_CustomerProvidedLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_CustomerProvidedLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_DigitalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_DigitalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_DigitalLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_DigitalLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_DigitalLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_DigitalLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_DigitalLabel3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_DigitalLabel3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_DigitalLabel4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_DigitalLabel4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_HightoLowLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_HightoLowLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_InputsEnabled {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_InputsEnabled", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_InternalDigitalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_InternalDigitalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_IO9000DigitalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_IO9000DigitalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_LevelLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_LevelLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_LowtoHighLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_LowtoHighLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_mA0to20 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_mA0to20", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_mA4to20 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_mA4to20", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_ScaleLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ScaleLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsInternalView_SourceTypeLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_SourceTypeLabel", resourceCulture);
            }
        }
    }
}

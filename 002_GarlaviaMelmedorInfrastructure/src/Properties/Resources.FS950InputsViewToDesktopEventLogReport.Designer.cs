namespace Garlavia.Melmedor.Infrastructure.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string FS950_Views_ProgramInputsInternalView_ThresholdVoltageSupplierLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsInternalView_ThresholdVoltageSupplierLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsIO9000View_ACRelayLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsIO9000View_ACRelayLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsIO9000View_ACRelayLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsIO9000View_ACRelayLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsIO9000View_ACRelayLabel3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsIO9000View_ACRelayLabel3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsIO9000View_ACRelayLabel4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsIO9000View_ACRelayLabel4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsIO9000View_DigitalLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsIO9000View_DigitalLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsIO9000View_DigitalLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsIO9000View_DigitalLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsIO9000View_DigitalLabel3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsIO9000View_DigitalLabel3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsIO9000View_DigitalLabel4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsIO9000View_DigitalLabel4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_AnalogOutputLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_AnalogOutputLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_CustomerProvidedLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_CustomerProvidedLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_I0900Label1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_I0900Label1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_I0900Label2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_I0900Label2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_I0900Label3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_I0900Label3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_InternalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_InternalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_IO90001Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_IO90001Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_IO90002Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_IO90002Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_IO9000Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_IO9000Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_NoAnalogInputMessage {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_NoAnalogInputMessage", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_NoIO9000Message {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_NoIO9000Message", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_NotEnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_NotEnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramInputsView_ThresholdVoltageSupplierLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramInputsView_ThresholdVoltageSupplierLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramIOutputView_ExternalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramIOutputView_ExternalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsI09000View_AnalogOutputLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsI09000View_AnalogOutputLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsI09000View_AnalogOutputLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsI09000View_AnalogOutputLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsI09000View_AnalogOutputLabel3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsI09000View_AnalogOutputLabel3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsI09000View_DigitalLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsI09000View_DigitalLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsI09000View_DigitalLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsI09000View_DigitalLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsI09000View_DigitalLabel3 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsI09000View_DigitalLabel3", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsI09000View_DigitalLabel4 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsI09000View_DigitalLabel4", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsInternalView_AnalogInternal1Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsInternalView_AnalogInternal1Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsInternalView_AnalogInternal2Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsInternalView_AnalogInternal2Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsInternalView_AnalogInternal3Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsInternalView_AnalogInternal3Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsInternalView_DigitalLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsInternalView_DigitalLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsInternalView_DigitalLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsInternalView_DigitalLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsInternalView_Disable {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsInternalView_Disable", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsView_InputSourceLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsView_InputSourceLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsView_PowerModeLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsView_PowerModeLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramOutputsView_TransferValueLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramOutputsView_TransferValueLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSamplerView_PacingIntervalTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSamplerView_PacingIntervalTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSamplerView_PacingSourceTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSamplerView_PacingSourceTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSamplerView_SamplerPacingTitle {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSamplerView_SamplerPacingTitle", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSensorsView_RestoreSensorButton_Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSensorsView_RestoreSensorButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSensorsView_RestoreSensorButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSensorsView_RestoreSensorButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSensorsView_SetupWizard {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSensorsView_SetupWizard", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSensorsView_SetupWizard_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSensorsView_SetupWizard_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSensorsView_TabNavigatorComboBox_Text {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSensorsView_TabNavigatorComboBox_Text", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSensorsView_Units {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSensorsView_Units", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramSensorsView_Units_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramSensorsView_Units_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramTotalizerView_AnalogInternalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramTotalizerView_AnalogInternalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramTotalizerView_IO9000_1Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramTotalizerView_IO9000_1Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_ProgramTotalizerView_IO9000_2Label {
            get {
                return ResourceManager.GetString("FS950_Views_ProgramTotalizerView_IO9000_2Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_AnalogInputsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_AnalogInputsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_AnalogInternalEnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_AnalogInternalEnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_DelayBetweenPulsesLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_DelayBetweenPulsesLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_DisplayMessageLabel1 {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_DisplayMessageLabel1", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_DisplayMessageLabel2 {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_DisplayMessageLabel2", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_DisplayUnitLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_DisplayUnitLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_FlowSourceLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_FlowSourceLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_IO90001EnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_IO90001EnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_IO90002EnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_IO90002EnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_MechanicalLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_MechanicalLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_MechanicalTotalizerEnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_MechanicalTotalizerEnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_MilliSecondLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_MilliSecondLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_Port1EnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_Port1EnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_Port2EnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_Port2EnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_Port3EnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_Port3EnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_Port4EnabledLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_Port4EnabledLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_PortsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_PortsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_PulseWidthLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_PulseWidthLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_TotalizerView_VolumePerPulseLabel {
            get {
                return ResourceManager.GetString("FS950_Views_TotalizerView_VolumePerPulseLabel", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_App_AppName {
            get {
                return ResourceManager.GetString("FSDataDesktop_App_AppName", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_App_ProcessFatalException_Details {
            get {
                return ResourceManager.GetString("FSDataDesktop_App_ProcessFatalException_Details", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_App_ProcessFatalException_LoggableMessage {
            get {
                return ResourceManager.GetString("FSDataDesktop_App_ProcessFatalException_LoggableMessage", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_App_ProcessFatalException_UnloggableMessage {
            get {
                return ResourceManager.GetString("FSDataDesktop_App_ProcessFatalException_UnloggableMessage", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Back {
            get {
                return ResourceManager.GetString("FSDataDesktop_Back", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Cancel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Cancel", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_FileOpenCommand_FileOpenFailed {
            get {
                return ResourceManager.GetString("FSDataDesktop_FileOpenCommand_FileOpenFailed", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Finish {
            get {
                return ResourceManager.GetString("FSDataDesktop_Finish", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_12Hours {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_12Hours", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_15Minutes {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_15Minutes", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Day {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Day", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Hour {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Hour", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Month {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Month", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Week {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Week", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Days {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Days", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Months {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Months", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Weeks {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Weeks", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_30Minutes {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_30Minutes", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_3Hours {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_3Hours", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_6Hours {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_6Hours", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_6Months {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_6Months", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_Custom {
            get {
                return ResourceManager.GetString("FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_Custom", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_MessageBox_Caption_Fatal {
            get {
                return ResourceManager.GetString("FSDataDesktop_MessageBox_Caption_Fatal", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Next {
            get {
                return ResourceManager.GetString("FSDataDesktop_Next", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_OK {
            get {
                return ResourceManager.GetString("FSDataDesktop_OK", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportView_CreateReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportView_CreateReport", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportView_CreateReport_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportView_CreateReport_Tooltip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportView_ReportTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportView_ReportTitle", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Average {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Average", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_CreateReportError {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_CreateReportError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Date {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Date", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Maximum {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Maximum", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_MaximumTime {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_MaximumTime", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Minimum {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Minimum", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_MinimumTime {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_MinimumTime", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Summary {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Summary", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Total {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Total", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportView_CreateReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportView_CreateReport", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportView_CreateReport_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportView_CreateReport_Tooltip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportView_ReportTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportView_ReportTitle", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Average {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Average", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_CreateReportError {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_CreateReportError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_DataChannel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_DataChannel", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Maximum {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Maximum", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_MaximumTime {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_MaximumTime", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Minimum {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Minimum", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_MinimumTime {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_MinimumTime", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Total {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Total", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_TabularDataReportView_CreateReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_TabularDataReportView_CreateReport", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_TabularDataReportView_CreateReport_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_TabularDataReportView_CreateReport_Tooltip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_TabularDataReportView_ReportTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_TabularDataReportView_ReportTitle", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_TabularDataReportView_TooManyChannels {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_TabularDataReportView_TooManyChannels", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_Channels {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_Channels", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_CreateReportError {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_CreateReportError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_InstTime {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_InstTime", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_Time {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_Time", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_Dialogs_ReportViewerDialogView_Report_Titlebar {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_Dialogs_ReportViewerDialogView_Report_Titlebar", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportView_CreateReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportView_CreateReport", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportView_CreateReport_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportView_CreateReport_Tooltip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportView_ReportTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportView_ReportTitle", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_CreateReportError {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_CreateReportError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Data_1 {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Data_1", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Data_2 {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Data_2", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Date {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Date", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Event {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Event", resourceCulture);
            }
        }
    }
}

namespace Garlavia.Melmedor.Infrastructure.Events
{
    using System;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Textual PAYLOAD data associated with the ProgramEditor active Driver module.
    /// This event is used by the ProgramEditorView for communication purposes
    /// within which the options dropdown list box is selected.
    /// </summary>
    public class ProgramEditorEvent : CompositePresentationEvent<ProgramEditorEventInfo>
    { }



    public class MainViewActivatedEventPayload
    {
        public MainViewActivatedEventPayload(string viewId, string viewName)
        {
            // Both values are fixed at construction.
            ViewId = viewId;
            ViewName = viewName;
        }
       
        public string ViewId
        {
            get;
            private set;
        }

        public string ViewName
        {
            get;
            private set;
        }
    }

    public class MainViewActivatedEvent : CompositePresentationEvent<MainViewActivatedEventPayload>
    {
    }




    public class ProgramEditorEventInfo
    {
        public enum ProgramEditorEventType
        {
            RestoreDefaults,
            LoadFromFile,
            SaveToFile,
            NewFile,

            // The names the program editor publishes and the drivers handle for the same events.
            ResetView = RestoreDefaults,
            Load = LoadFromFile,
            LoadProgramFile = LoadFromFile,
            Save = SaveToFile,
            SaveProgramFile = SaveToFile,
            New = NewFile,
            NewProgramFile = NewFile,
            NewProgramSettings = NewFile,
        }

        public readonly String DriverName;
        public readonly ProgramEditorEventType EventType;
        /// <summary>
        /// Unlike DriverName and EventType this field is writable. Any holder of the payload can
        /// change it after publishing, and later subscribers see the change.
        /// </summary>
        public Boolean IsModeltypeAdvanced;

        /// <summary>
        /// Callers that omit the last argument get IsModeltypeAdvanced true.
        /// </summary>
        public ProgramEditorEventInfo(String driverName, ProgramEditorEventType eventType, Boolean isModeltypeAdvanced = true)
        {
            DriverName = driverName;
            EventType = eventType;
            IsModeltypeAdvanced = isModeltypeAdvanced;
        }
    }
}

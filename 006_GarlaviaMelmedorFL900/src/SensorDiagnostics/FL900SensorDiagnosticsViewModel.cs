/*
 * Selects the full-size diagnostic control for the record's sensor. Assigning
 * SelectedDiagnosticRecord stores the record and raises notices for it and for CurrentView. The
 * CurrentView getter then filters on instrument 38, maps the sensor number to one of four controls
 * and passes the record on to it. Controls are created lazily and kept for the lifetime of this
 * view model.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Logging;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
   [Export]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public class FL900SensorDiagnosticsViewModel : ViewModelBase
   {
      #region Fields
      private readonly ILoggerFacade _logger;
      private UserControl _sensorDiagFloDarView;
      private UserControl _sensorDiagAV9000View;
      private UserControl _sensorDiagUS9000View;
      private UserControl _sensorDiagFloToteView;
      private SensorDiagnosticRecord _selectedDiagnosticRecord;
      #endregion Fields

      #region Constructors

      [ImportingConstructor]
      public FL900SensorDiagnosticsViewModel(ILoggerFacade logger)
      {
         _logger = logger;
         _logger.Log("Creating FL900SensorDiagnosticsViewModel.", Category.Debug, Priority.None);
      }

      #endregion Constructors

      #region Properties

      /// <summary>
      /// Null is returned for a missing record, an InstrumentId other than 38, or a Sensor outside
      /// 3, 6, 8 and 4. For example, Sensor 8 on instrument 38 yields the US9000 control, and
      /// Sensor 5 yields null.
      /// </summary>
      public UserControl CurrentView
      {
         get
         {
            if (SelectedDiagnosticRecord == null)
            {
               return null;
            }

            if (SelectedDiagnosticRecord.InstrumentId != 38)
            {
               return null;
            }


            UserControl view = null;
            switch (SelectedDiagnosticRecord.Sensor)
            {
            case 3:
               view = SensorDiagFloDarView;
               break;
            case 6:
               view = SensorDiagAV9000View;
               break;
            case 8:
               view = SensorDiagUS9000View;
               break;
            case 4:
               view = SensorDiagFloToteView;
               break;
            }

            // An unmatched sensor leaves view null, and the cast then fails, so null is returned.
            // Any control created here must implement ISensorDiagnosticsView.
            var sensorDiag = view as ISensorDiagnosticsView;
            if (sensorDiag == null)
            {
               return null;
            }
            // Reading CurrentView is not side-effect free: it always writes the current record
            // into the chosen control before returning it.
            sensorDiag.SelectedDiagnosticRecord = SelectedDiagnosticRecord;
            return sensorDiag as UserControl;
         }
      }

      /// <summary>
      /// Lazy: created on first use and cached, so later records for the same sensor reuse this
      /// control.
      /// </summary>
      private UserControl SensorDiagFloDarView
      {
         get { return _sensorDiagFloDarView ?? (_sensorDiagFloDarView = new SensorDiagnosticFloDarView()); }
      }

      private UserControl SensorDiagAV9000View
      {
         get { return _sensorDiagAV9000View ?? (_sensorDiagAV9000View = new SensorDiagnosticAV9000View()); }
      }

      private UserControl SensorDiagUS9000View
      {
         get { return _sensorDiagUS9000View ?? (_sensorDiagUS9000View = new SensorDiagnosticUS9000View()); }
      }

      private UserControl SensorDiagFloToteView
      {
         get { return _sensorDiagFloToteView ?? (_sensorDiagFloToteView = new SensorDiagnosticFloToteView()); }
      }

      public SensorDiagnosticRecord SelectedDiagnosticRecord
      {
         get { return _selectedDiagnosticRecord; }
         set
         {
            _selectedDiagnosticRecord = value;
            OnPropertyChanged("SelectedDiagnosticRecord");
            // Notified after the record so that CurrentView is recomputed from the new value.
            OnPropertyChanged("CurrentView");
         }
      }

      #endregion Properties
   }
}

/*
 * WPF user control exported to MEF under the contract name "38" as an ISensorDiagnosticsView, with
 * a new instance created for each import. It is the full-size counterpart of the small view. The
 * logger comes in through the constructor, and the ViewModel import then fills the DataContext.
 * SelectedDiagnosticRecord forwards to that view model and is usable only once the import has run.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Microsoft.Practices.Prism.Logging;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
   [Export("38", typeof(ISensorDiagnosticsView))]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public partial class FL900SensorDiagnosticsView : UserControl, ISensorDiagnosticsView
   {
      #region Fields

      private const string _strInstrumentId = "38";

      private readonly ILoggerFacade _logger;

      #endregion Fields

      #region Constructors

      [ImportingConstructor]
      public FL900SensorDiagnosticsView(ILoggerFacade logger)
      {
         InitializeComponent();
         _logger = logger;
         _logger.Log("Creating FL900SensorDiagnosticsView.", Category.Debug, Priority.None);
      }

      #endregion Constructors

      #region Properties

      /// <summary>
      /// Setting this replaces the DataContext. The getter uses as, so it returns null when the
      /// DataContext holds another type.
      /// </summary>
      [Import]
      public FL900SensorDiagnosticsViewModel ViewModel
      {
         get { return DataContext as FL900SensorDiagnosticsViewModel; }
         set { DataContext = value; }
      }

      /// <summary>
      /// Forwarded to the view model, whose setter also raises a change notice for CurrentView, so
      /// the shown sensor control switches with this value.
      /// </summary>
      public SensorDiagnosticRecord SelectedDiagnosticRecord
      {
         get { return ViewModel.SelectedDiagnosticRecord; }
         set
         {
            ViewModel.SelectedDiagnosticRecord = value;
         }
      }
      #endregion Properties
   }
}

/*
 * Shows a generated report in a modal viewer window sized to 70% of the main window's content
 * panel. MEF exports one shared instance, but each call builds a new dialog view and view model. A
 * close request from the view model closes the window on its UI thread. The stream is loaded and
 * then closed, and the view model is disposed once the dialog returns.
 */
namespace FSDataDesktop.Reports
{
    using System;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;

    using FSDataDesktop.Reports.Dialogs;

    using Microsoft.Practices.Prism.Logging;

    [Export(typeof(IReportViewerDialogService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ReportViewerDialogService : IReportViewerDialogService
    {
        private readonly ILoggerFacade _logger;

        private readonly IFormatProvider _enUSCulture;

        [ImportingConstructor]
        public ReportViewerDialogService(ILoggerFacade logger)
        {
            this._enUSCulture = CultureInfo.GetCultureInfo("en-US");

            this._logger = logger;
            this._logger.Log("ReportViewerDialogService created successfully.", Category.Debug, Priority.None);
        }

        public void ShowReportViewerDialog(object owner, MemoryStream ms)
        {
            this._logger.Log("ReportViewerDialogService.ShowReportViewerDialog().", Category.Debug, Priority.None);

            var dialogView = new ReportViewerDialogView();
            var viewModel = new ReportViewerDialogViewModel();
            dialogView.DataContext = viewModel;

            // register for close window event
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dialogView.Dispatcher.CheckAccess())
                {
                    dialogView.Close();
                }
                else
                {
                    dialogView.Dispatcher.Invoke(new Action(dialogView.Close));
                }
            };

            // set dialog owner
            var window = owner as Window;
            if (window != null)
            {
                dialogView.Owner = window;
            }

            // set dialog size
            var height = ((Panel)Application.Current.MainWindow.Content).ActualHeight;
            var width = ((Panel)Application.Current.MainWindow.Content).ActualWidth;
            dialogView.Height = height * 0.7;
            dialogView.Width = width * 0.7;

            dialogView.ReportViewer.LoadDocument(ms);
            // The stream is closed once the document is loaded, so the caller cannot read it
            // again.
            ms.Close();

            // The finally block disposes the view model even if ShowDialog throws.
            try
            {
                dialogView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }
    }
}

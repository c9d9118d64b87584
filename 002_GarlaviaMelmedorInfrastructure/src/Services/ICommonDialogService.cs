/*
 * Puts WPF message boxes and file and folder dialogs behind an interface, so view models can show
 * them without holding a window. Owners are typed object. File dialogs return a bool and pass the
 * chosen path back through a ref argument.
 */
using System.Windows;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.Infrastructure.Services
{
    public interface ICommonDialogService
    {
        //------------------------------------------------
        // messaging
        //------------------------------------------------

        MessageBoxResult ShowMessageBox(object owner, string message, string caption, MessageBoxButton button);

        /// <summary>
        /// Takes no owner and returns nothing, so the caller gets no answer back.
        /// </summary>
        void ShowMessageBoxFromModelClass(string message, string caption, MessageBoxImage image);

        MessageBoxResult ShowMessageBox(object owner, string message, string caption, MessageBoxButton button,
                                        MessageBoxImage image);

        /// <summary>
        /// Overloads without a MessageBoxButton return void; only those taking one return a
        /// MessageBoxResult.
        /// </summary>
        void ShowMessageBox(object owner, string message, string caption);

        void ShowMessageBox(object owner, string message, string caption, MessageBoxImage image);

        //------------------------------------------------
        // file dialogs
        //------------------------------------------------

        bool ShowBrowseForFolderDialog(ref string selectedFolder, string userMessage);

        /// <summary>
        /// fileName is ref, so the chosen path comes back through it alongside the bool result.
        /// </summary>
        bool ShowOpenFileDialog(object owner, string title, string fileFilters, int filterIndex,
                                        ref string fileName);


        /// <summary>
        /// Like ShowOpenFileDialog, but the ref array carries back every selected path.
        /// </summary>
        bool ShowOpenMultipleFileDialog(object owner, string title, string fileFilters, int filterIndex,
                                        ref string[] fileName);

        /// <summary>
        /// Also takes the extension to use as default; the saved path comes back through fileName.
        /// </summary>
        bool ShowSaveFileDialog(object owner, string title, string fileFilters, int filterIndex, string defaultExtension, ref string fileName);

        /// <summary>
        /// ShowDialog drops the dialog result, while ShowDialogWithResult returns it as a nullable
        /// bool, the type Window.ShowDialog returns.
        /// </summary>
        void ShowDialog(Window window, ViewModelBase viewModel);
        bool? ShowDialogWithResult(Window window, ViewModelBase viewModel);
    }
}

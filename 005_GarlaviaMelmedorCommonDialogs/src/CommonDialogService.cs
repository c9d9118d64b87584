namespace Garlavia.Melmedor.CommonDialogs
{
  using System;
  using System.ComponentModel.Composition;
  using System.IO;
  using System.Windows;

  using Garlavia.Melmedor.Infrastructure.Services;
  using Garlavia.Melmedor.Infrastructure.ViewModels;
  using Microsoft.Win32;

  /// <summary>
  /// This service provides an interface to the various common dialogs.
  /// </summary>
  [Export(typeof(ICommonDialogService))]
  [PartCreationPolicy(CreationPolicy.Shared)]
  public class CommonDialogService : ICommonDialogService
  {
    #region Methods and Event Handlers

    #region ShowMessageBox

    /// <summary>
    /// This method shows a message box with the specified parameters.
    /// </summary>
    /// <param name="owner">The owner window for this dialog.</param>
    /// <param name="message">The message to show.</param>
    /// <param name="caption">The caption for this message box.</param>
    /// <param name="button">The button that should be shown in the message box.</param>
    /// <returns>The result of the message box as a <see cref="MessageBoxResult"/>.</returns>
    public MessageBoxResult ShowMessageBox(object owner, string message, string caption, MessageBoxButton button)
    {
      // An owner that is not a Window, such as a view model or null, falls back to an unowned
      // message box instead of throwing.
      var ownerWindow = owner as Window;
      if (ownerWindow != null)
      {
        return MessageBox.Show(ownerWindow, message, caption, button);
      }

      return MessageBox.Show(message, caption, button);
    }

    /// <summary>
    /// This method shows a message box with the specified parameters.
    /// </summary>
    /// <param name="owner">The owner window for this dialog.</param>
    /// <param name="message">The message to show.</param>
    /// <param name="caption">The caption for this message box.</param>
    /// <param name="button">The button that should be shown in the message box.</param>
    /// <param name="image">The icon to display in the message box.</param>
    /// <returns>The result of the message box as a <see cref="MessageBoxResult"/>.</returns>
    public MessageBoxResult ShowMessageBox(object owner, string message, string caption, MessageBoxButton button, MessageBoxImage image)
    {
      var ownerWindow = owner as Window;
      if (ownerWindow != null)
      {
        return MessageBox.Show(ownerWindow, message, caption, button, image);
      }

      return MessageBox.Show(message, caption, button, image);
    }

    /// <summary>
    /// This method shows a message box with the specified parameters.
    /// </summary>
    /// <param name="owner">The owner window for this dialog.</param>
    /// <param name="message">The message to show.</param>
    /// <param name="caption">The caption for this message box.</param>
    public void ShowMessageBox(object owner, string message, string caption)
    {
      // Use 'default' MessageBox button.
      var button = MessageBoxButton.OK;

      // Same owner fallback as above. The result is discarded because only an OK button is shown.
      var ownerWindow = owner as Window;
      if (ownerWindow != null)
      {
        MessageBox.Show(ownerWindow, message, caption, button);
      }
      else
      {
        MessageBox.Show(message, caption, button);
      }
    }

    public void ShowMessageBoxFromModelClass(string message, string caption, MessageBoxImage image)
    {
      // Invoke is synchronous, so a background caller waits until the user closes the box.
      // Application.Current must exist, and the box is always owned by the main window.
      Application.Current.Dispatcher.Invoke(new Action(() =>
         {
           MessageBox.Show(Application.Current.MainWindow, message, caption, MessageBoxButton.OK, image);
         }));
    }

    /// <summary>
    /// This method shows a message box with the specified parameters.
    /// </summary>
    /// <param name="owner">The owner window for this dialog.</param>
    /// <param name="message">The message to show.</param>
    /// <param name="caption">The caption for this message box.</param>
    /// <param name="image">The icon to display in the message box.</param>
    public void ShowMessageBox(object owner, string message, string caption, MessageBoxImage image)
    {
      // Use 'default' MessageBox button.
      var button = MessageBoxButton.OK;

      var ownerWindow = owner as Window;
      if (ownerWindow != null)
      {
        MessageBox.Show(ownerWindow, message, caption, button, image);
      }
      else
      {
        MessageBox.Show(message, caption, button, image);
      }
    }

    #endregion ShowMessageBox

    #region ShowOpenFileDialog

    /// <summary>
    /// This method shows a browse for folder dialog and returns the chosen folder in selectedFolder
    /// </summary>
    /// <param name="selectedFolder"> string representation of the folder that is affected</param>
    /// <param name="userMessage">The message to be displayed</param>
    public bool ShowBrowseForFolderDialog(ref string selectedFolder, string userMessage)
    {
      bool state;
      // The Windows Forms dialog is disposed by the using block. It is shown without an owner
      // window.
      using (var browseForFolderDialog = new System.Windows.Forms.FolderBrowserDialog())
      {
        // SelectedPath sets the folder that is initially selected. If the user cancels,
        // selectedFolder keeps its input value and false is returned.
        browseForFolderDialog.SelectedPath = selectedFolder;
        browseForFolderDialog.Description = userMessage;
        var dialogResult = browseForFolderDialog.ShowDialog();
        if (dialogResult == System.Windows.Forms.DialogResult.OK)
        {
          selectedFolder = browseForFolderDialog.SelectedPath;
          state = true;
        }
        else
        {
          state = false;
        }
      }
      return state;
    }

    /// <summary>
    /// This method shows an open file dialog with the specified parameters.
    /// </summary>
    /// <param name="owner">The owner window for this dialog.</param>
    /// <param name="title">The title of this open file dialog.</param>
    /// <param name="fileFilters">The file filters that should be used for this dialog.</param>
    /// <param name="filterIndex">The index into the filter.</param>
    /// <param name="fileName">The name of the file that was selected by the user.</param>
    /// <returns>The result of the dialog.</returns>
    public bool ShowOpenFileDialog(object owner, string title, string fileFilters, Int32 filterIndex, ref string fileName)
    {
      // Single selection. The chosen path comes back through fileName.
      var dialog = new OpenFileDialog { Multiselect = false };
      return ShowFileDialog(owner, title, dialog, fileFilters, filterIndex, /* defaultExtension = */ string.Empty, ref fileName);
    }

    public bool ShowOpenMultipleFileDialog(object owner, string title, string fileFilters, Int32 filterIndex, ref string[] fileName)
    {
      // Multiple selection. ShowFilesDialog returns every chosen path through the array.
      var dialog = new OpenFileDialog { Multiselect = true };
      return ShowFilesDialog(owner, title, dialog, fileFilters, filterIndex, /* defaultExtension = */ string.Empty, ref fileName);
    }

    #endregion ShowOpenFileDialog

    #region ShowSaveFileDialog

    /// <summary>
    /// This method shows a save file dialog with the specified parameters.
    /// </summary>
    /// <param name="owner">The owner window for this dialog.</param>
    /// <param name="title">The title of this save file dialog.</param>
    /// <param name="fileFilters">The file filters that should be used for this dialog.</param>
    /// <param name="filterIndex">The index into the filter.</param>
    /// <param name="defaultExtension">The default file extension to use.</param>
    /// <param name="fileName">The name of the file that was selected by the user.</param>
    /// <returns>The result of the dialog.</returns>
    public bool ShowSaveFileDialog(object owner, string title, string fileFilters, Int32 filterIndex, string defaultExtension, ref string fileName)
    {
      var dialog = new SaveFileDialog()
      {
        ValidateNames = true
      };
      return ShowFileDialog(owner, title, dialog, fileFilters, filterIndex, defaultExtension, ref fileName);
    }

    #endregion ShowSaveFileDialog

    #region ShowFileDialog

    private static bool ShowFileDialog(object owner, string title, FileDialog dialog, string fileFilters, Int32 filterIndex, string defaultExtension, ref string fileName)
    {
      // Owner window is optional.
      dialog.Title = title;
      dialog.ValidateNames = true;
      // With AddExtension, DefaultExt is appended when the user types a name without an extension.
      // An empty DefaultExt, as passed by the open-file caller, adds nothing.
      dialog.AddExtension = true;
      dialog.DefaultExt = defaultExtension;
      if (!string.IsNullOrEmpty(fileFilters))
      {
        dialog.Filter = fileFilters;
        // FileDialog.FilterIndex is 1-based, so 1 selects the first filter pair. It is applied
        // only when a filter string is given.
        dialog.FilterIndex = filterIndex;
      }

      // A full path is split so the dialog opens in its folder with the name prefilled. For
      // example, "C:\data\out.csv" gives FileName "out.csv" and InitialDirectory "C:\data". A bare
      // "out.csv" has no directory, so the dialog chooses its own start folder.
      if (!string.IsNullOrEmpty(fileName))
      {
        dialog.FileName = Path.GetFileName(fileName);

        var initialDirectory = Path.GetDirectoryName(fileName);
        if (!string.IsNullOrEmpty(initialDirectory))
        {
          dialog.InitialDirectory = initialDirectory;
        }
      }

      bool? dialogResult;
      var ownerWindow = owner as Window;
      if (ownerWindow != null)
      {
        dialogResult = dialog.ShowDialog(ownerWindow);
      }
      else
      {
        dialogResult = dialog.ShowDialog();
      }

      // A null result counts as cancel. On cancel, fileName keeps the caller's original value.
      if (true == dialogResult)
      {
        fileName = dialog.FileName;
      }

      return dialogResult == true;
    }

    private static bool ShowFilesDialog(object owner, string title, FileDialog dialog, string fileFilters, Int32 filterIndex, string defaultExtension, ref string[] fileName)
    {
      // Owner window is optional.
      dialog.Title = title;
      dialog.ValidateNames = true;
      dialog.AddExtension = true;
      if (!string.IsNullOrEmpty(defaultExtension))
      {
        dialog.DefaultExt = defaultExtension;
      }
      if (!string.IsNullOrEmpty(fileFilters))
      {
        dialog.Filter = fileFilters;
        dialog.FilterIndex = filterIndex;
      }

      // Only the first entry seeds the dialog. A null or empty array, or an empty first entry,
      // leaves the dialog at its defaults.
      if (fileName != null && fileName.Length > 0 && !string.IsNullOrEmpty(fileName[0]))
      {
        dialog.FileName = Path.GetFileName(fileName[0]);

        var initialDirectory = Path.GetDirectoryName(fileName[0]);
        if (!string.IsNullOrEmpty(initialDirectory))
        {
          dialog.InitialDirectory = initialDirectory;
        }
      }

      bool? dialogResult;
      var ownerWindow = owner as Window;
      if (ownerWindow != null)
      {
        dialogResult = dialog.ShowDialog(ownerWindow);
      }
      else
      {
        dialogResult = dialog.ShowDialog();
      }

      if (true == dialogResult)
      {
        // On success, the whole array is replaced with every selected path. On cancel, the
        // caller's array is left untouched.
        fileName = dialog.FileNames;
      }

      return dialogResult == true;
    }

    #endregion ShowFileDialog

    #region ShowDialog

    /// <summary>
    /// This method show the specified window as a dialog.
    /// </summary>
    /// <param name="window">The window to show.</param>
    /// <param name="viewModel">The view model that the window binds to.</param>
    public void ShowDialog(Window window, ViewModelBase viewModel)
    {
      if (window == null)
      {
        throw new ArgumentNullException("window");
      }

      if (viewModel == null)
      {
        throw new ArgumentNullException("viewModel");
      }

      window.DataContext = viewModel;

      // The view model may raise CloseWindowEvent from a background thread, so the close is
      // marshalled onto the window's dispatcher when the caller is not on it. The handler is not
      // removed, so the view model keeps a reference to the window until it is collected.
      viewModel.CloseWindowEvent += (sender, eventArgs) =>
      {
        if (window.Dispatcher.CheckAccess())
        {
          window.Close();
        }
        else
        {
          window.Dispatcher.Invoke(new Action(window.Close));
        }
      };

      // Set the owner
      var owner = Application.Current.MainWindow;
      window.Owner = owner;
      try
      {
        // Blocks until the window closes. The finally disposes the view model on every exit,
        // including when ShowDialog throws, so callers must not reuse the model afterwards.
        window.ShowDialog();
      }
      finally
      {
        viewModel.Dispose();
      }
    }

    /// <summary>
    /// This method show the specified window as a dialog and returns the result.
    /// </summary>
    /// <param name="window">The window to show.</param>
    /// <param name="viewModel">The view model that the window binds to.</param>
    /// <returns>The dialog result.</returns>
    public bool? ShowDialogWithResult(Window window, ViewModelBase viewModel)
    {
      if (window == null)
      {
        throw new ArgumentNullException("window");
      }

      if (viewModel == null)
      {
        throw new ArgumentNullException("viewModel");
      }

      window.DataContext = viewModel;

      // Same marshalling as in ShowDialog: Close must run on the thread that owns the window.
      viewModel.CloseWindowEvent += (sender, eventArgs) =>
      {
        if (window.Dispatcher.CheckAccess())
        {
          window.Close();
        }
        else
        {
          window.Dispatcher.Invoke(new Action(window.Close));
        }
      };

      // Set the owner
      var owner = Application.Current.MainWindow;
      window.Owner = owner;
      try
      {
        // The finally block still disposes the view model before the result reaches the caller.
        return window.ShowDialog();
      }
      finally
      {
        viewModel.Dispose();
      }
    }

    #endregion ShowDialog

    #endregion Methods and Event Handlers
  }
}

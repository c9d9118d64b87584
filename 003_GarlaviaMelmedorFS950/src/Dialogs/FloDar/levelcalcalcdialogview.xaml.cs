using System.Windows;
using System.Windows.Input;





namespace Garlavia.Melmedor.FS950.Dialogs.FloDar
{
   /// <summary>
   /// Interaction logic for LevelCalCalcDialogView.xaml
   /// </summary>
   public partial class LevelCalCalcDialogView : Window
   {
      public LevelCalCalcDialogView()
      {
         this.InitializeComponent();
         this.ViewTitleBar.MouseDown += new MouseButtonEventHandler(this.OnViewTitleBarMouseDown);
      }

      /// <summary>
      /// Handles the MouseDown event on the view's header control.
      /// </summary>
      /// <param name="sender">The object where the event handler is attached.</param>
      /// <param name="e">The event data.</param>
      private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
      {
         if(e.ClickCount == 2)
         {
            this.WindowState = WindowState.Normal;
            return;
         }

         if(e.ChangedButton == MouseButton.Left)
         {
            this.DragMove();
         }
      }
   }
}

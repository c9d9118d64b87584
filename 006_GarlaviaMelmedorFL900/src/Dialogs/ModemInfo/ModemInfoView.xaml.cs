/*
 * Window that can be dragged by its title bar with the left mouse button and that scrolls its call
 * output grid to the end each time an item is added to the view model's CallStatusOutput. The
 * collection hook is made whenever DataContext becomes a ModemInfoViewModel, because the view
 * model arrives after construction.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Garlavia.Melmedor.FL900.Dialogs.ModemInfo
{
    public partial class ModemInfoView : Window
    {
        public ModemInfoView()
        {
            InitializeComponent();

            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
            DataContextChanged += OnDataContextChanged;

        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var viewModel = DataContext as ModemInfoViewModel;
            if (viewModel != null)
            {
                // Subscribes only when the new DataContext is a ModemInfoViewModel; any other
                // value is ignored.
                viewModel.CallStatusOutput.CollectionChanged += CallStatusOutput_CollectionChanged;
            }
        }

        void CallStatusOutput_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only additions scroll; removals, resets and moves leave the position where it was.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (CallOutputGrid.Items.Count > 0)
                {
                    // Expects the grid's first visual child to be a Decorator holding a
                    // ScrollViewer; with a different template nothing scrolls.
                    var border = VisualTreeHelper.GetChild(CallOutputGrid, 0) as Decorator;
                    if (border != null)
                    {
                        var scroll = border.Child as ScrollViewer;
                        if (scroll != null) scroll.ScrollToEnd();
                    }
                }
            }
            
        }

        void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is called for the left button only, since it is meant for a pressed left
            // button.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}

/*
 * Hosts a collapsible menu expander and picks the shell's starting content from application
 * settings. The view creates its own ShellViewModel as DataContext. The menu collapses when a menu
 * button is clicked, when keyboard focus leaves the expander, or on a left click in the shell
 * after the pointer has left the menu; moving back over the menu removes that click handler. On
 * load, the startup option setting either expands the menu or loads the view for the chosen
 * section into the "MainContentRegion" region.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using FSDataDesktop.ViewModels;
using Garlavia.Melmedor.Infrastructure.Enums;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop.Views
{
    public partial class ShellView
    {
        public ShellView()
        {
            InitializeComponent();

            DataContext = new ShellViewModel();
        }

        private void btnHeader_Click(object sender, RoutedEventArgs e)
        {
            MenuExpander.IsExpanded = !MenuExpander.IsExpanded;
            // Making the expander focusable and focusing it lets the focus-within handler collapse
            // the menu once focus moves elsewhere.
            MenuExpander.Focusable = true;
            Keyboard.Focus(MenuExpander);
        }

        private void BtnClick(object sender, RoutedEventArgs e)
        {
            MenuExpander.IsExpanded = false;
        }

        private void MenuExpander_MouseLeave(object sender, MouseEventArgs e)
        {
            // While the pointer is outside the menu, a left click anywhere in the shell closes it.
            this.MouseLeftButtonDown += RootVisual_MouseLeftButtonDown;
        }

        private void RootVisual_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MenuExpander.IsExpanded = false;
        }

        private void MenuExpander_MouseEnter(object sender, MouseEventArgs e)
        {
            // Removing the handler on re-entry keeps clicks inside the menu from collapsing it.
            this.MouseLeftButtonDown -= RootVisual_MouseLeftButtonDown;
        }

        private void MenuExpander_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is a boxed bool; false means focus has left the expander and all of its
            // children.
            if (e.NewValue.Equals(false))
            {
                var classification = sender as Expander;
                if (classification != null) { classification.IsExpanded = false; }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Exceptions from reading settings or loading the view are swallowed, so the shell
            // still finishes loading.
            try
            {
                HandleStartOptions();
            }
            catch
            {
            }
        }

        private void HandleStartOptions()
        {
            var appSettings = ServiceLocator.Current
                .GetInstance<IApplicationSettings>();

            // Startup Option
            //
            // 0 = Menu expanded, no view loaded
            // !0 = Load the section chosen in the startup section setting
            var startupOption = Convert.ToInt32(appSettings["ApplicationSettingStartupOption"]);

            if (startupOption == 0)
            {
                MenuExpander.IsExpanded = true;

                return;
            }

            // The stored number is cast to the enum; a value matching no case below leaves
            // viewToLoad empty.
            var section = (ApplicationSectionType)Convert.ToInt32(appSettings["ApplicationSettingStartupSection"]);
            string viewToLoad = string.Empty;

            switch (section)
            {
                case ApplicationSectionType.InstrumentTools:
                    viewToLoad = typeof(InstrumentView).FullName;
                    break;

                case ApplicationSectionType.DataReview:
                    viewToLoad = typeof(DataView).FullName;
                    break;

                case ApplicationSectionType.Reports:
                    viewToLoad = typeof(ReportsView).FullName;
                    break;

                case ApplicationSectionType.LogViewer:
                    viewToLoad = typeof(LogViewerView).FullName;
                    break;

                case ApplicationSectionType.ProgramEditor:
                    viewToLoad = typeof(ProgramEditorView).FullName;
                    break;

            }

            // Views are requested by full type name; with no match nothing is loaded and the menu
            // stays as it was.
            if(!string.IsNullOrEmpty(viewToLoad))
                Garlavia.Melmedor.Infrastructure.Regions.RegionHelper.LoadView("MainContentRegion", viewToLoad, null);
        }

    }
}

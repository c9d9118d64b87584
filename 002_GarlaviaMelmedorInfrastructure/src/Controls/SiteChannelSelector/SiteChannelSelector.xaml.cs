/*
 * A WPF user control whose view model is held in a ViewModel dependency property. When that
 * property changes, a static callback makes the new value the DataContext of LayoutRoot, so
 * bindings inside the control follow the view model and not the control's own DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    public partial class SiteChannelSelector : UserControl
    {
        /// <summary>
        /// The metadata holds only the change callback, so the default is null. DataContext is
        /// first set when a non-null view model is assigned or bound.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(SiteChannelSelectorViewModel), typeof(SiteChannelSelector),
            new PropertyMetadata(SiteChannelSelectorDependencyPropertyChanged) );


        public SiteChannelSelector()
        {
            InitializeComponent();
        }


        public SiteChannelSelectorViewModel ViewModel
        {
            get
            {
                return (SiteChannelSelectorViewModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        #region Private Methods

        /// <summary>
        /// One static callback serves every instance, so it gets the control back from obj. The
        /// switch on the property name handles only ViewModel.
        /// </summary>
        private static void SiteChannelSelectorDependencyPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {

            var siteChannelSelectorObj = obj as SiteChannelSelector;
            if (siteChannelSelectorObj == null)
                throw new ArgumentException("obj");

            switch (e.Property.Name)
            {
                case "ViewModel":
                    siteChannelSelectorObj.LayoutRoot.DataContext = e.NewValue;
                    break;
                    
            }
        }
        #endregion Private Methods
    }
}

// Stands in for ComponentOne's C1.WPF.C1ComboBox and C1ComboBoxItem: a WPF ComboBox that also raises
// SelectedItemChanged.
using System;
using System.Windows.Controls;

namespace C1.WPF
{
    public class C1ComboBox : ComboBox
    {
        public event EventHandler<PropertyChangedEventArgs<object>> SelectedItemChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            object oldItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
            SelectedItemChanged?.Invoke(this, new PropertyChangedEventArgs<object>(oldItem, SelectedItem));
        }
    }

    public class C1ComboBoxItem : ComboBoxItem
    {
    }
}

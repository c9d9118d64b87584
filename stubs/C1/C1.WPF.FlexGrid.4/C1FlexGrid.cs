// Stands in for ComponentOne's C1.WPF.FlexGrid.C1FlexGrid and GridPanel: a read-only grid drawing
// bound rows (one per item of ItemsSource) and rows added in code, with extra column-header rows,
// frozen columns, a cell-range selection and tab-separated clipboard text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    /// <summary>Draws either the cells or the column headers of a grid.</summary>
    public class GridPanel : FrameworkElement
    {
        private readonly C1FlexGrid _grid;
        private readonly bool _headers;

        internal GridPanel(C1FlexGrid grid, bool headers)
        {
            _grid = grid;
            _headers = headers;
            Rows = headers ? new RowCollection(grid) : grid.Rows;
            if (headers) Rows.Add(new Row());
            ClipToBounds = true;
        }

        public RowCollection Rows { get; }

        public object this[int row, int column]
        {
            get
            {
                Row r = Rows[row];
                object value;
                if (r.Values.TryGetValue(column, out value)) return value;
                if (_headers) return row == Rows.Count - 1 ? (_grid.Columns[column].Header ?? _grid.Columns[column].BoundPropertyName) : null;
                return _grid.BoundValue(r, _grid.Columns[column]);
            }
            set
            {
                Rows[row].Values[column] = value;
                _grid.Invalidate();
            }
        }

        public object this[int row, Column column]
        {
            get { return this[row, column.Index]; }
            set { this[row, column.Index] = value; }
        }

        internal string Text(int row, int column)
        {
            object value = this[row, column];
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        protected override void OnRender(DrawingContext dc)
        {
            double w = ActualWidth, h = ActualHeight;
            dc.DrawRectangle(_headers ? _grid.ColumnHeaderBackground : Brushes.White, null, new Rect(0, 0, w, h));
            var typeface = new Typeface(_grid.FontFamily, _grid.FontStyle, _grid.FontWeight, _grid.FontStretch);
            var gridPen = new Pen(Brushes.LightGray, 1);
            var columns = _grid.Columns;
            int firstRow = _headers ? 0 : _grid.FirstRow;
            double frozenWidth = columns.Take(columns.Frozen).Sum(c => c.ActualWidth);
            double y = 0;
            for (int r = firstRow; r < Rows.Count && y < h; r++)
            {
                if (!Rows[r].Visible) continue;
                double x = 0;
                for (int c = 0; c < columns.Count; c++)
                {
                    var col = columns[c];
                    double cw = col.ActualWidth;
                    if (cw <= 0) continue;
                    double left = c < columns.Frozen ? x : x - _grid.HorizontalOffset;
                    if (left >= w) break;
                    x += cw;
                    string text = Text(r, c);
                    if (_headers && Rows[r].AllowMerging)
                    {
                        // Equal neighbours share one cell.
                        while (c + 1 < columns.Count && c + 1 >= columns.Frozen && columns[c + 1].Visible && text.Length > 0 && Text(r, c + 1) == text)
                        {
                            c++;
                            cw += columns[c].ActualWidth;
                            x += columns[c].ActualWidth;
                        }
                    }
                    if (c >= columns.Frozen && left + cw <= frozenWidth) continue;
                    var cell = new Rect(left, y, cw, Row.Height);
                    dc.PushClip(new RectangleGeometry(c >= columns.Frozen ? Rect.Intersect(cell, new Rect(frozenWidth, 0, Math.Max(0, w - frozenWidth), h)) : cell));
                    if (!_headers && _grid.Selection.Contains(r, c))
                        dc.DrawRectangle(Brushes.LightSteelBlue, null, cell);
                    var formatted = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, _grid.FontSize, _grid.Foreground, 1.0)
                    {
                        MaxTextWidth = Math.Max(1, cw - 6),
                        MaxLineCount = 1,
                        Trimming = TextTrimming.CharacterEllipsis
                    };
                    if (_headers) formatted.TextAlignment = TextAlignment.Center;
                    dc.DrawText(formatted, new Point(left + 3, y + (Row.Height - formatted.Height) / 2));
                    dc.DrawRectangle(null, gridPen, cell);
                    dc.Pop();
                }
                y += Row.Height;
            }
        }
    }

    public class C1FlexGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(C1FlexGrid), new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty AutoGenerateColumnsProperty = DependencyProperty.Register(
            "AutoGenerateColumns", typeof(bool), typeof(C1FlexGrid), new PropertyMetadata(true));

        /// <summary>
        /// Nothing in this stub reads IsReadOnly, so cells can never be edited whatever its value.
        /// The ComponentOne C1FlexGrid lets users edit cells when it is false, which is the
        /// default.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(C1FlexGrid), new PropertyMetadata(false));

        private readonly ScrollBar _vertical = new ScrollBar { Orientation = Orientation.Vertical, SmallChange = 1, LargeChange = 10 };
        private readonly ScrollBar _horizontal = new ScrollBar { Orientation = Orientation.Horizontal, SmallChange = 20, LargeChange = 100 };
        private readonly List<Visual> _parts = new List<Visual>();
        private CellRange _selection = new CellRange(-1, -1);
        private CellRange _anchor = new CellRange(-1, -1);
        private INotifyCollectionChanged _observed;
        private BindingProbe _probe;

        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
            Cells = new GridPanel(this, false);
            ColumnHeaders = new GridPanel(this, true);
            ColumnHeaderBackground = new SolidColorBrush(Color.FromRgb(0xE8, 0xE8, 0xE8));
            foreach (Visual part in new Visual[] { ColumnHeaders, Cells, _vertical, _horizontal })
            {
                _parts.Add(part);
                AddVisualChild(part);
            }
            _vertical.ValueChanged += OnScrolled;
            _horizontal.ValueChanged += OnScrolled;
            Cells.MouseLeftButtonDown += OnCellsMouseDown;
            Cells.MouseMove += OnCellsMouseMove;
            Cells.MouseLeftButtonUp += (s, e) => Cells.ReleaseMouseCapture();
            Focusable = true;
        }

        public event EventHandler ItemsSourceChanged;
        public event EventHandler ScrollPositionChanged;
        public event EventHandler<CellRangeEventArgs> SelectionChanged;
        /// <summary>
        /// This stub never raises SortedColumn or DraggedColumn, because its column headers take no
        /// mouse input. The ComponentOne grid sorts when a header is clicked, lets users drag
        /// columns to reorder them and resize them by their borders, and raises these events after
        /// a sort or a drag.
        /// </summary>
        public event EventHandler<CellRangeEventArgs> SortedColumn;
        public event EventHandler<CellRangeEventArgs> DraggedColumn;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public bool AutoGenerateColumns
        {
            get { return (bool)GetValue(AutoGenerateColumnsProperty); }
            set { SetValue(AutoGenerateColumnsProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public ColumnCollection Columns { get; }
        public RowCollection Rows { get; }
        public GridPanel Cells { get; }
        public GridPanel ColumnHeaders { get; }
        public Brush ColumnHeaderBackground { get; set; }
        public ClipboardCopyMode ClipboardCopyMode { get; set; }

        public ICollectionView CollectionView
        {
            get { return ItemsSource == null ? null : CollectionViewSource.GetDefaultView(ItemsSource); }
        }

        public CellRange Selection { get { return _selection; } }

        /// <summary>Data items of the selected rows; clearing it clears the selection.</summary>
        public IList SelectedItems
        {
            get
            {
                var items = new SelectedItemList(this);
                if (_selection.IsValid)
                    for (int r = _selection.TopRow; r <= _selection.BottomRow && r < Rows.Count; r++)
                        if (Rows[r].DataItem != null) items.AddItem(Rows[r].DataItem);
                return items;
            }
        }

        private class SelectedItemList : System.Collections.ObjectModel.Collection<object>
        {
            private readonly C1FlexGrid _grid;
            private bool _filling;

            internal SelectedItemList(C1FlexGrid grid) { _grid = grid; }

            internal void AddItem(object item) { _filling = true; Add(item); _filling = false; }

            protected override void ClearItems()
            {
                base.ClearItems();
                if (!_filling) _grid.SetSelection(new CellRange(-1, -1));
            }
        }

        internal int FirstRow { get { return (int)_vertical.Value; } }
        internal double HorizontalOffset { get { return _horizontal.Value; } }

        public void Select(int row, int column)
        {
            _anchor = new CellRange(row, column);
            SetSelection(_anchor);
            int visible = VisibleRowCount();
            if (row < FirstRow) _vertical.Value = row;
            else if (row >= FirstRow + visible) _vertical.Value = Math.Min(_vertical.Maximum, row - visible + 1);
        }

        internal void SetSelection(CellRange range)
        {
            _selection = range;
            Invalidate();
            SelectionChanged?.Invoke(this, new CellRangeEventArgs(range));
        }

        /// <summary>Redraws cells and headers.</summary>
        public void Invalidate()
        {
            if (Cells == null) return;
            InvalidateArrange();
            Cells.InvalidateVisual();
            ColumnHeaders.InvalidateVisual();
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (C1FlexGrid)d;
            if (grid._observed != null) grid._observed.CollectionChanged -= grid.OnItemsChanged;
            grid._observed = e.NewValue as INotifyCollectionChanged;
            if (grid._observed != null) grid._observed.CollectionChanged += grid.OnItemsChanged;
            grid.LoadRows();
            grid.ItemsSourceChanged?.Invoke(grid, EventArgs.Empty);
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) { LoadRows(); }

        /// <summary>One bound row per item; columns from the item's properties when asked to and none are set.</summary>
        private void LoadRows()
        {
            _selection = new CellRange(-1, -1);
            var rows = ItemsSource == null ? new List<Row>() : ItemsSource.Cast<object>().Select(item => new Row(item)).ToList();
            Rows.Reset(rows);
            object first = rows.Select(r => r.DataItem).FirstOrDefault();
            if (AutoGenerateColumns && first != null && Columns.All(c => c.AutoGenerated))
            {
                Columns.Clear();
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(first))
                    Columns.Add(new Column { Header = property.Name, Binding = new Binding(property.Name), AutoGenerated = true });
            }
        }

        /// <summary>The text a bound cell shows: the column's binding on the row's item, with its converter and format.</summary>
        internal object BoundValue(Row row, Column column)
        {
            if (row.DataItem == null || column.Binding == null) return null;
            if (_probe == null) _probe = new BindingProbe();
            return _probe.Read(column, row.DataItem);
        }

        private class BindingProbe : DependencyObject
        {
            private static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(BindingProbe));

            internal string Read(Column column, object item)
            {
                Binding b = column.Binding;
                var copy = new Binding
                {
                    Path = b.Path,
                    Source = item,
                    Mode = BindingMode.OneTime,
                    Converter = column.ValueConverter ?? b.Converter,
                    ConverterParameter = b.ConverterParameter,
                    ConverterCulture = b.ConverterCulture,
                    StringFormat = b.StringFormat
                };
                BindingOperations.SetBinding(this, TextProperty, copy);
                var text = (string)GetValue(TextProperty);
                BindingOperations.ClearBinding(this, TextProperty);
                return text;
            }
        }

        public string GetClipString(ClipboardCopyMode mode)
        {
            return GetClipString(_selection, mode);
        }

        /// <summary>The visible cells of the range, tab between columns and a line per row, after the header rows.</summary>
        public string GetClipString(CellRange range, ClipboardCopyMode mode)
        {
            var text = new StringBuilder();
            if (!range.IsValid) return string.Empty;
            var columns = Enumerable.Range(range.LeftColumn, Math.Max(0, Math.Min(range.RightColumn, Columns.Count - 1) - range.LeftColumn + 1))
                                    .Where(c => Columns[c].Visible).ToList();
            Action<GridPanel, int> line = (panel, r) =>
                text.Append(string.Join("\t", columns.Select(c => panel.Text(r, c)))).Append("\r\n");
            if (mode == ClipboardCopyMode.IncludeAllHeaders)
                for (int r = 0; r < ColumnHeaders.Rows.Count; r++)
                    if (ColumnHeaders.Rows[r].Visible) line(ColumnHeaders, r);
            for (int r = range.TopRow; r <= range.BottomRow && r < Rows.Count; r++)
                if (Rows[r].Visible) line(Cells, r);
            return text.ToString();
        }

        private int VisibleRowCount()
        {
            return Math.Max(1, (int)(Cells.ActualHeight / Row.Height));
        }

        private void OnScrolled(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (sender == _vertical) _vertical.Value = Math.Round(_vertical.Value);
            Invalidate();
            ScrollPositionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Ctrl+C copies the selection as ClipboardCopyMode says.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only Ctrl+C is handled here, and arrow, Tab and paging keys do not move the
            // selection in this stub. The ComponentOne grid moves its selection with the keyboard.
            base.OnKeyDown(e);
            if (e.Key == Key.C && (Keyboard.Modifiers & ModifierKeys.Control) != 0 && _selection.IsValid)
            {
                Clipboard.SetText(GetClipString(ClipboardCopyMode));
                e.Handled = true;
            }
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            _vertical.Value = Math.Max(0, Math.Min(_vertical.Maximum, _vertical.Value - Math.Sign(e.Delta) * 3));
            e.Handled = true;
        }

        private CellRange HitCell(Point p)
        {
            int row = FirstRow + (int)(p.Y / Row.Height);
            double frozenWidth = Columns.Take(Columns.Frozen).Sum(c => c.ActualWidth);
            double x = 0;
            for (int c = 0; c < Columns.Count; c++)
            {
                double left = c < Columns.Frozen ? x : x - HorizontalOffset;
                x += Columns[c].ActualWidth;
                if (Columns[c].ActualWidth > 0 && p.X >= left && p.X < left + Columns[c].ActualWidth && (c < Columns.Frozen || p.X >= frozenWidth))
                    return row < Rows.Count ? new CellRange(row, c) : new CellRange(-1, -1);
            }
            return new CellRange(-1, -1);
        }

        private void OnCellsMouseDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
            var hit = HitCell(e.GetPosition(Cells));
            if (!hit.IsValid) return;
            if (!_anchor.IsValid || (Keyboard.Modifiers & ModifierKeys.Shift) == 0) _anchor = hit;
            SetSelection(new CellRange(_anchor.Row, _anchor.Column, hit.Row, hit.Column));
            Cells.CaptureMouse();
        }

        private void OnCellsMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed || !Cells.IsMouseCaptured || !_anchor.IsValid) return;
            var hit = HitCell(e.GetPosition(Cells));
            if (hit.IsValid && (hit.Row != _selection.Row2 || hit.Column != _selection.Column2))
                SetSelection(new CellRange(_anchor.Row, _anchor.Column, hit.Row, hit.Column));
        }

        protected override int VisualChildrenCount { get { return _parts.Count; } }

        protected override Visual GetVisualChild(int index) { return _parts[index]; }

        protected override Size MeasureOverride(Size constraint)
        {
            foreach (UIElement part in _parts) part.Measure(constraint);
            return new Size(double.IsInfinity(constraint.Width) ? 300 : constraint.Width, double.IsInfinity(constraint.Height) ? 200 : constraint.Height);
        }

        protected override Size ArrangeOverride(Size size)
        {
            const double bar = 17;
            double headerHeight = ColumnHeaders.Rows.Sum(r => r.ActualHeight);
            double cellsHeight = Math.Max(0, size.Height - headerHeight - bar);
            double cellsWidth = Math.Max(0, size.Width - bar);
            ColumnHeaders.Arrange(new Rect(0, 0, cellsWidth, headerHeight));
            Cells.Arrange(new Rect(0, headerHeight, cellsWidth, cellsHeight));
            _vertical.Arrange(new Rect(cellsWidth, headerHeight, bar, cellsHeight));
            _horizontal.Arrange(new Rect(0, headerHeight + cellsHeight, cellsWidth, bar));

            int visible = Math.Max(1, (int)(cellsHeight / Row.Height));
            _vertical.Maximum = Math.Max(0, Rows.Count - visible);
            _vertical.ViewportSize = visible;
            double frozen = Columns.Take(Columns.Frozen).Sum(c => c.ActualWidth);
            double scrolling = Columns.Sum(c => c.ActualWidth) - frozen;
            _horizontal.Maximum = Math.Max(0, scrolling - (cellsWidth - frozen));
            _horizontal.ViewportSize = Math.Max(0, cellsWidth - frozen);
            return size;
        }
    }
}

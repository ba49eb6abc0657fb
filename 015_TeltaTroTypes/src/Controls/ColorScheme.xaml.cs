/*
 * Lists color groups in a ListBox and reports a picked group as its own bubbling
 * SelectedColorGroupChanged routed event. A group arrives through ColorSelectionChanged, which
 * stores it in SelectedItem and raises the event, and pressing Enter in the list raises it again
 * for the stored group. The ListBox never keeps a selection, because every selection change is
 * cleared. When UseGridItemsPanel is true, each new ItemsSource rebuilds the rows and columns of
 * the child Grid named "GridPanel" and places its children row by row, ItemsPerRow to a row.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using TeltaTro.Types.ColorPaletteUtilities;
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.Types.Controls
{
    /// <summary>
    /// Interaction logic for ColorScheme.xaml
    /// </summary>
    public partial class ColorScheme : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<ColorGroup>), typeof(ColorScheme),
                                        new PropertyMetadata(null, OnItemsSourceChanged));

        /// <summary>
        /// Read only when ItemsSource changes; it has no change callback, so setting it later takes
        /// effect at the next ItemsSource change.
        /// </summary>
        public static readonly DependencyProperty UseGridItemsPanelProperty =
            DependencyProperty.Register("UseGridItemsPanel", typeof(bool), typeof(ColorScheme),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Default 2, and like UseGridItemsPanel it is read only when ItemsSource changes; it must
        /// be at least 1, because zero makes the row count divide by zero.
        /// </summary>
        public static readonly DependencyProperty ItemsPerRowProperty =
            DependencyProperty.Register("ItemsPerRow", typeof(int), typeof(ColorScheme), new PropertyMetadata(2));

        public static readonly DependencyProperty ColorsItemsPanelTemplateProperty =
            DependencyProperty.Register("ColorsItemsPanelTemplate", typeof(ItemsPanelTemplate), typeof(ColorScheme),
                                        new PropertyMetadata(null));


        public static readonly RoutedEvent SelectedColorGroupChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedColorGroupChanged", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(ColorScheme));

        public ColorScheme()
        {
            InitializeComponent();
            if (ListBox != null)
            {
                ListBox.SelectionChanged += ListBox_SelectionChanged;
                ListBox.KeyUp += ListBox_KeyUp;
            }
        }

        public ObservableCollection<ColorGroup> ItemsSource
        {
            get => (ObservableCollection<ColorGroup>) GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public bool UseGridItemsPanel
        {
            get => (bool) GetValue(UseGridItemsPanelProperty);
            set => SetValue(UseGridItemsPanelProperty, value);
        }

        public int ItemsPerRow
        {
            get => (int) GetValue(ItemsPerRowProperty);
            set => SetValue(ItemsPerRowProperty, value);
        }

        public ItemsPanelTemplate ColorsItemsPanelTemplate
        {
            get => (ItemsPanelTemplate) GetValue(ColorsItemsPanelTemplateProperty);
            set => SetValue(ColorsItemsPanelTemplateProperty, value);
        }


        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ColorScheme cs))
            {
                return;
            }

            if (!cs.UseGridItemsPanel)
            {
                return;
            }

            // If no Grid named GridPanel is found, the rows and columns are left untouched.
            var grid = d.FindChild<Grid>("GridPanel");
            if (grid == null)
            {
                return;
            }

            var additionalItemsPerRow = cs.ItemsPerRow;
            // Old definitions are cleared first so that a smaller new source does not keep extra
            // rows or columns.
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();

            
            // This rounds up: 6 children at 2 per row give 3 rows, and 7 children
            // give 4.
            var rows = (grid.Children.Count + additionalItemsPerRow - 1) / additionalItemsPerRow;

            for (var i = 0; i < rows; i++)
            {
                var rowDef = new RowDefinition();
                grid.RowDefinitions.Add(rowDef);
            }

            // Every column is one star wide, so the columns share the width equally.
            for (var i = 0; i < additionalItemsPerRow; i++)
            {
                ColumnDefinition colDef = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
                grid.ColumnDefinitions.Add(colDef);
            }

            // Cells are assigned each time layout updates, so children added after this callback
            // are placed too; with 2 per row, child index 5 goes to row 5 / 2 = 2 and column 5 % 2
            // = 1.
            grid.LayoutUpdated += (s, e2) =>
            {
                for (var i = 0; i < grid.Children.Count; i++)
                {
                    if (grid.Children[i] is FrameworkElement child)
                    {
                        Grid.SetRow(child, i / additionalItemsPerRow);

                        // With one item per row, every child goes to column 0.
                        if (additionalItemsPerRow > 1)
                        {
                            Grid.SetColumn(child, i % additionalItemsPerRow);
                        }
                        else
                        {
                            Grid.SetColumn(child, 0);
                        }
                    }
                }
            };
        }

        private void ListBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter re-sends the group already stored by ColorSelectionChanged; before any pick
            // SelectedItem is null and nothing is raised.
            if (e.Key == Key.Return && SelectedItem != null)
            {
                RaiseSelectedColorGroupChangedEvent();
            }
        }

        private void ColorSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Only a ColorGroup source counts; other sources leave SelectedItem unchanged and
            // raise nothing.
            if (e.OriginalSource is ColorGroup selectedItem)
            {
                SelectedItem = selectedItem;
                // SelectedItem is set first because the raised event takes it as its source.
                RaiseSelectedColorGroupChangedEvent();
            }
        }

        private void ListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (sender is ListBox listBox)
            {
                // Clearing the index means the ListBox never holds a selection; the chosen group
                // lives only in SelectedItem.
                listBox.SelectedIndex = -1;
            }
        }

        public ColorGroup SelectedItem { get; private set; }

        public event RoutedEventHandler SelectedColorGroupChanged
        {
            add { AddHandler(SelectedColorGroupChangedEvent, value); }
            remove { RemoveHandler(SelectedColorGroupChangedEvent, value); }
        }

        void RaiseSelectedColorGroupChangedEvent()
        {
            var handle = new RoutedEventArgs(SelectedColorGroupChangedEvent, SelectedItem);
            RaiseEvent(handle);
        }


        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
        
    }
}

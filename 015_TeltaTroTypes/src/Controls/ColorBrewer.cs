/*
 * Base control for picking a color group from palette data. Construction starts loading the
 * schemes from ColorBrewerXmlDataProvider.Instance and keeps the pending task, which subclasses
 * can reach along with the initially empty ColorSchemes dictionary. When ColorSelectionChanged
 * receives a ColorGroup it stores it in SelectedItem, whose setter calls the OnSelectedItemChanged
 * hook. RaiseSelectedColorGroupChangedEvent sends a bubbling routed event with the group as
 * source.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Types.ColorPaletteUtilities;

namespace TeltaTro.Types.Controls
{
    public class ColorBrewer : UserControl, INotifyPropertyChanged
    {
        public static readonly RoutedEvent SelectedColorGroupChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedColorGroupChanged", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(ColorBrewer));

        protected readonly IColorBrewerDataProvider ColorBrewerDataProvider = ColorBrewerXmlDataProvider.Instance;
        protected readonly System.Threading.Tasks.Task<Dictionary<string, List<ColorGroup>>> ColorSchemesTask;

        protected Dictionary<string, List<ColorGroup>> ColorSchemes =
            new Dictionary<string, List<ColorGroup>>();

        private ColorGroup _selectedItem;
        
        private double _width;

        private bool _widthSet;


        public ColorBrewer()
        {
            // Field initializers run before this body, so the provider is already set; the load
            // starts here and is not awaited.
            ColorSchemesTask = ColorBrewerDataProvider.GetColorsAsync();
        }

        public event RoutedEventHandler SelectedColorGroupChanged
        {
            add { AddHandler(SelectedColorGroupChangedEvent, value); }
            remove { RemoveHandler(SelectedColorGroupChangedEvent, value); }
        }

        protected void RaiseSelectedColorGroupChangedEvent(ColorGroup selectedItem)
        {
            // The group travels as the event source, and handlers read it from OriginalSource, as
            // the other controls here do.
            var handle = new RoutedEventArgs(SelectedColorGroupChangedEvent, selectedItem);
            RaiseEvent(handle);
        }

        public ColorGroup SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                OnSelectedItemChanged(_selectedItem);
            }
        }

        public double Width
        {
            get
            {
                // Until a value is set, each read parses the resource string again with the
                // current culture and falls back to 400 when it does not parse.
                if (!_widthSet)
                    _width = double.TryParse(Properties.Resources.RangeThemeColorBrewer_Width, out var val) ? val : 400;
                return _width;
            }
            set
            {
                _width = value;
                _widthSet = true;
            }
        }

        protected virtual void OnSelectedItemChanged(ColorGroup selectedColor) { }

        protected void ColorSelectionChanged(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is ColorGroup selectedValue)
            {
                SelectedItem = selectedValue;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/*
 * Shows one color group and, when its left-button handler runs, raises a bubbling
 * SelectedColorGroupChanged routed event with a ColorGroup as source.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.Types.ColorPaletteUtilities;

namespace TeltaTro.Types.Controls
{
    /// <summary>
    /// Interaction logic for ColorSwatch.xaml
    /// </summary>
    public partial class ColorSwatch : UserControl
    {
        public static readonly RoutedEvent SelectedColorGroupChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedColorGroupChanged", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(ColorSwatch));

        public ColorSwatch()
        {
            InitializeComponent();
        }


        private void UIElement_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Just disable this event so that nothing happen
            // When user right clicks a colour swatch.
            e.Handled = true;
        }

        private void ColorBox_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RaiseSelectedColorGroupChangedEvent();
        }

        public event RoutedEventHandler SelectedColorGroupChanged
        {
            add { AddHandler(SelectedColorGroupChangedEvent, value); }
            remove { RemoveHandler(SelectedColorGroupChangedEvent, value); }
        }

        private void RaiseSelectedColorGroupChangedEvent()
        {
            // Starting from a new group means the event source is never null.
            var colorGroup = new ColorGroup();
            if (DataContext is ColorGroup group)
            {
                // The DataContext instance itself is sent, not a copy, so a listener that changes
                // it changes that same group.
                colorGroup = group;
            }
            else
            {
                // Without a ColorGroup in DataContext, a group is built from only the
                // ColorPaletteColor entries of ColorBox; an empty box gives a group with no colors
                // and its other properties at their defaults.
                colorGroup.Colors = new ObservableCollection<ColorPaletteColor>();
                foreach (var item in ColorBox.Items)
                {
                    if (item is ColorPaletteColor colorPaletteColor)
                    {
                        colorGroup.Colors.Add(colorPaletteColor);
                    }
                }
            }

            var handle = new RoutedEventArgs(SelectedColorGroupChangedEvent, colorGroup);
            RaiseEvent(handle);
        }
    }
}

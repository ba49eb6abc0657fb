// Stand-in for the add-in samples' colour picker library (not in the tree): a plain dialog that
// picks one of the named colours.
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MiProAddInColorPicker
{
    public class MiProAddInColorPickerDialog : Window
    {
        public MiProAddInColorPickerDialog()
        {
            Title = "Color";
            SizeToContent = SizeToContent.WidthAndHeight;
            var colors = new ListBox
            {
                Height = 200,
                ItemsSource = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(p => (Color)p.GetValue(null)).ToList()
            };
            var ok = new Button { Content = "OK", IsDefault = true };
            ok.Click += (s, e) =>
            {
                if (colors.SelectedItem is Color color) SelectedColor = color;
                DialogResult = true;
            };
            Loaded += (s, e) => colors.SelectedItem = SelectedColor;
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(colors);
            panel.Children.Add(ok);
            Content = panel;
        }

        public Color SelectedColor { get; set; }
    }
}

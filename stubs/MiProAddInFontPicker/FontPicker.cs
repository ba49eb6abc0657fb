// Stand-in for the add-in samples' font picker library (not in the tree): a font description that
// applies itself to a control, and a plain dialog that picks a family and a size.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MiProAddInFontPicker
{
    public class FontInfo
    {
        public FontFamily Family { get; set; }
        public double Size { get; set; }
        public FontStyle Style { get; set; } = FontStyles.Normal;
        public FontWeight Weight { get; set; } = FontWeights.Normal;
        public SolidColorBrush BrushColor { get; set; }
        public TextDecorationCollection Decorations { get; set; }

        public FontInfo Clone()
        {
            return (FontInfo)MemberwiseClone();
        }

        /// <summary>
        /// Gives the control the font.
        /// </summary>
        public static void ApplyFont(Control control, FontInfo font)
        {
            if (control == null || font == null)
            {
                return;
            }
            control.FontFamily = font.Family;
            control.FontSize = font.Size;
            control.FontStyle = font.Style;
            control.FontWeight = font.Weight;
            control.Foreground = font.BrushColor;
        }
    }

    public class FontPickerDialog : Window
    {
        public FontPickerDialog()
        {
            Title = "Font";
            SizeToContent = SizeToContent.WidthAndHeight;
            var families = new ListBox { ItemsSource = Fonts.SystemFontFamilies.OrderBy(f => f.Source).ToList(), Height = 200, DisplayMemberPath = "Source" };
            var size = new TextBox();
            var ok = new Button { Content = "OK", IsDefault = true };
            ok.Click += (s, e) =>
            {
                double points;
                SelectedFont = SelectedFont?.Clone() ?? new FontInfo();
                SelectedFont.Family = families.SelectedItem as FontFamily ?? SelectedFont.Family;
                if (double.TryParse(size.Text, out points)) SelectedFont.Size = points;
                DialogResult = true;
            };
            Loaded += (s, e) =>
            {
                families.SelectedItem = SelectedFont?.Family;
                size.Text = SelectedFont?.Size.ToString();
            };
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(families);
            panel.Children.Add(size);
            panel.Children.Add(ok);
            Content = panel;
        }

        public FontInfo SelectedFont { get; set; }
    }
}

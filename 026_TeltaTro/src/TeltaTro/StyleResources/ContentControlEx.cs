/*
 * A ContentControl that sets an inheritable attached TextTrimming value to CharacterEllipsis on
 * every instance it creates. The metadata's Inherits option lets the value flow down to
 * descendants, and the change callback copies it into the own TextTrimming of any TextBlock that
 * receives it.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.StyleResources
{
    public class ContentControlEx : ContentControl
    {
        #region TextTrimmingProperty

        public ContentControlEx()
        {
            // This is a local value, so a later SetTextTrimming call on the control replaces it.
            SetTextTrimming(this, TextTrimming.CharacterEllipsis);
        }

        public static readonly DependencyProperty TextTrimmingProperty =
            DependencyProperty.RegisterAttached("TextTrimming", typeof(TextTrimming), typeof(ContentControlEx),
                                                new FrameworkPropertyMetadata(TextTrimming.None,
                                                                              FrameworkPropertyMetadataOptions.Inherits,
                                                                              TextTrimmingPropertyChanged));

        public static TextTrimming GetTextTrimming(DependencyObject obj)
        {
            return (TextTrimming)obj.GetValue(TextTrimmingProperty);
        }

        public static void SetTextTrimming(DependencyObject obj, TextTrimming value)
        {
            obj.SetValue(TextTrimmingProperty, value);
        }

        static void TextTrimmingPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Only TextBlocks act on the value; the control itself and other elements just hold it
            // for inheritance.
            var textblock = obj as TextBlock;
            if (textblock != null)
            {
                textblock.TextTrimming = (TextTrimming)e.NewValue;
            }
        }

        #endregion
    }
}

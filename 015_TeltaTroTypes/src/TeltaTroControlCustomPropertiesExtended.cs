/*
 * Registers ContextHelpId, an object property with default null, and Phrases, a string property
 * with default empty string, with FrameworkElement as owner. Static helpers read and write them on
 * any DependencyObject, and TeltaTroControl uses them for ContextHelpIdentifier and Keywords.
 */
using System.Windows;

namespace TeltaTro.Types
{
    public static class TeltaTroControlCustomPropertiesExtended
    {
        #region Extended Properties

        /// <summary>
        /// Register throws if a property of the same name is already registered for
        /// FrameworkElement, so both names must stay unique for that owner.
        /// </summary>
        public static readonly DependencyProperty ContextHelpIdProperty = DependencyProperty.Register(
            "ContextHelpId", typeof(object),
            typeof(FrameworkElement),
            new FrameworkPropertyMetadata(null));

        public static void SetContextHelpId(DependencyObject d, object value)
        {
            d.SetValue(ContextHelpIdProperty, value);
        }

        public static object GetContextHelpId(DependencyObject d)
        {
            return d.GetValue(ContextHelpIdProperty);
        }

        public static readonly DependencyProperty PhrasesProperty =
            DependencyProperty.Register("Phrases", typeof(string), typeof(FrameworkElement),
            new FrameworkPropertyMetadata(string.Empty));

        public static void SetPhrases(DependencyObject d, string value)
        {
            d.SetValue(PhrasesProperty, value);
        }

        public static string GetPhrases(DependencyObject d)
        {
            // The string type in the registration makes SetValue reject non-string values.
            return d.GetValue(PhrasesProperty) as string;
        }

        #endregion //Extended Properties
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using TeltaTro.Types.Properties;

namespace TeltaTro.Types
{
    /// <summary>
    /// A control's tooltip as add-ins describe it (IRibbonToolTip).
    /// </summary>
    [Serializable]
    public class TeltaTroRibbonToolTip : IRibbonToolTip
    {
        public string ToolTipDescription { get; set; }

        public string ToolTipText { get; set; }

        public string ToolTipDisabledText { get; set; }

        public bool ShowOnDisabled { get; set; }

        public bool ShowHelpText { get; set; }

        public PlacementMode? Placement { get; set; }

        public double? VerticalOffSet { get; set; }

        public double? HorizontalOffSet { get; set; }

        public bool ShowSimpleToolTip { get; set; }
    }

    /// <summary>
    /// Helpers shared by the control proxies: the message for an unsupported member, the proxy
    /// of a host element, and the element's tooltip.
    /// </summary>
    public static class ControlExtension
    {
        private static readonly DependencyProperty ScreenTipProperty =
            DependencyProperty.RegisterAttached("ScreenTip", typeof(IRibbonToolTip), typeof(ControlExtension));

        public static string GetExceptionMessage(this ControlType controlType, string member)
        {
            return string.Format(Resources.Error_Property_Not_Supported, member, controlType);
        }

        /// <summary>
        /// A new proxy for a host element, of the proxy type that ControlType gives for the
        /// element's type; null for elements no control type wraps.
        /// A proxy handed out by a collection named fullNamePrefix gives an element that has no
        /// namespace yet that prefix, so its FullName reads "prefix:name".
        /// </summary>
        public static ITeltaTroControl GetProxyControl(this object element, string fullNamePrefix = null)
        {
            var frameworkElement = element as FrameworkElement;
            if (frameworkElement == null)
            {
                return null;
            }
            // A ribbon button marked as a tool button gets the tool button's proxy.
            var attribute = TeltaTroControlCustomProperties.GetIsToolButton(frameworkElement) && frameworkElement is Syncfusion.Windows.Tools.Controls.RibbonButton
                ? ControlType.ToolButton.GetAttribute<ControlTypeAttribute>()
                : Enum.GetValues(typeof(ControlType)).Cast<ControlType>()
                    .Select(t => t.GetAttribute<ControlTypeAttribute>())
                    .FirstOrDefault(a => a != null && a.ControlType == frameworkElement.GetType());
            if (!string.IsNullOrWhiteSpace(fullNamePrefix) && string.IsNullOrEmpty(TeltaTroControlCustomProperties.GetNamespace(frameworkElement)))
            {
                TeltaTroControlCustomProperties.SetNamespace(frameworkElement, fullNamePrefix);
            }
            return attribute == null ? null : Activator.CreateInstance(attribute.ProxyType, frameworkElement) as ITeltaTroControl;
        }

        /// <summary>
        /// The top-left corner of the element on the screen, in device pixels, or in
        /// device-independent units when inDeviceIndependentUnits is true; (0,0) while the element
        /// is not shown.
        /// </summary>
        public static Point GetScreenCoordinate(this FrameworkElement element, bool inDeviceIndependentUnits)
        {
            var source = PresentationSource.FromVisual(element);
            if (source == null)
            {
                return new Point();
            }
            var point = element.PointToScreen(new Point());
            return inDeviceIndependentUnits ? source.CompositionTarget.TransformFromDevice.Transform(point) : point;
        }

        /// <summary>
        /// The address an image was loaded from.
        /// </summary>
        public static Uri ToUri(this ImageSource image)
        {
            var bitmap = image as BitmapImage;
            if (bitmap != null && bitmap.UriSource != null)
            {
                return bitmap.BaseUri != null && !bitmap.UriSource.IsAbsoluteUri ? new Uri(bitmap.BaseUri, bitmap.UriSource) : bitmap.UriSource;
            }
            Uri uri;
            return Uri.TryCreate(image.ToString(), UriKind.RelativeOrAbsolute, out uri) ? uri : null;
        }

        /// <summary>
        /// The image at an address (a file, pack or web address).
        /// </summary>
        public static ImageSource ToImageSource(this Uri uri)
        {
            return new BitmapImage(uri);
        }

        /// <summary>
        /// The first element of type T named childName (any name when childName is null) in the
        /// visual tree below parent; null when there is none.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent, string childName) where T : FrameworkElement
        {
            if (parent == null)
            {
                return null;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var typed = child as T;
                if (typed != null && (childName == null || typed.Name == childName))
                {
                    return typed;
                }
                var found = child.FindChild<T>(childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The nearest element of type T above element in the visual tree; null when there is none.
        /// </summary>
        public static T FindParent<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = element == null ? null : VisualTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }

        /// <summary>
        /// The nearest element of type T above element in the logical tree; null when there is none.
        /// </summary>
        public static T FindParentLogicalTree<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = element == null ? null : LogicalTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
            {
                parent = LogicalTreeHelper.GetParent(parent);
            }
            return parent as T;
        }

        /// <summary>
        /// Adds the items, in order.
        /// </summary>
        public static void AddRange(this ItemCollection items, System.Collections.IEnumerable newItems)
        {
            foreach (var item in newItems)
            {
                items.Add(item);
            }
        }

        /// <summary>
        /// The summary of a method or property from the documentation file beside its assembly
        /// (e.g. TeltaTro.Types.xml); empty when there is no file or no entry.
        /// </summary>
        public static string GetXmlComment(this MemberInfo member)
        {
            var type = member.DeclaringType;
            var location = type == null ? null : type.Assembly.Location;
            if (string.IsNullOrEmpty(location) || !File.Exists(Path.ChangeExtension(location, ".xml")))
            {
                return string.Empty;
            }
            var prefix = (member is PropertyInfo ? "P:" : "M:") + type.FullName.Replace('+', '.') + "." + member.Name;
            var entry = XDocument.Load(Path.ChangeExtension(location, ".xml")).Descendants("member")
                .FirstOrDefault(m => { var name = (string)m.Attribute("name"); return name == prefix || (name != null && name.StartsWith(prefix + "(")); });
            var summary = entry == null ? null : entry.Element("summary");
            return summary == null ? string.Empty : string.Join(" ", summary.Value.Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static IRibbonToolTip GetScreenTip(FrameworkElement element)
        {
            return (IRibbonToolTip)element.GetValue(ScreenTipProperty);
        }

        /// <summary>
        /// Shows the tip as the element's WPF tooltip: the text, then the description unless only
        /// the simple tip is wanted; the disabled text while the element is disabled.
        /// </summary>
        public static void SetScreenTip(this FrameworkElement element, IRibbonToolTip toolTip)
        {
            element.SetValue(ScreenTipProperty, toolTip);
            if (toolTip == null)
            {
                element.ClearValue(FrameworkElement.ToolTipProperty);
                return;
            }
            var text = !element.IsEnabled && !string.IsNullOrEmpty(toolTip.ToolTipDisabledText) ? toolTip.ToolTipDisabledText : toolTip.ToolTipText;
            if (!toolTip.ShowSimpleToolTip && !string.IsNullOrEmpty(toolTip.ToolTipDescription))
            {
                text = string.IsNullOrEmpty(text) ? toolTip.ToolTipDescription : text + Environment.NewLine + toolTip.ToolTipDescription;
            }
            var tip = new ToolTip { Content = text };
            if (toolTip.Placement.HasValue)
            {
                tip.Placement = toolTip.Placement.Value;
            }
            tip.HorizontalOffset = toolTip.HorizontalOffSet ?? tip.HorizontalOffset;
            tip.VerticalOffset = toolTip.VerticalOffSet ?? tip.VerticalOffset;
            element.ToolTip = tip;
            ToolTipService.SetShowOnDisabled(element, toolTip.ShowOnDisabled);
        }
    }
}

/*
 * Converts between the framework's DockingStyle enum and Syncfusion's DockingStyle, mapping the
 * five positions in both directions and leaving every other source or target type to the base
 * TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Syncfusion.Windows.Forms.Tools;

namespace TeltaTro.Windows.Framework {

    class DockingStyleConverter : TypeConverter {
			
        /// <summary>
        /// Reports true for the Syncfusion enum; any other source type is decided by the base
        /// class, so ConvertFrom must accept the same set.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType) {

            if (sourceType == typeof(Syncfusion.Windows.Forms.Tools.DockingStyle)) {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType) {

            if (destinationType == typeof(Syncfusion.Windows.Forms.Tools.DockingStyle)) {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {

            if (value is Syncfusion.Windows.Forms.Tools.DockingStyle) {
                Syncfusion.Windows.Forms.Tools.DockingStyle dockingStyle = 
                    (Syncfusion.Windows.Forms.Tools.DockingStyle) value;
                // Members are matched by name, not by numeric value, so the mapping holds even if
                // the two enums number their members differently.
                switch (dockingStyle) {
                    case Syncfusion.Windows.Forms.Tools.DockingStyle.Bottom:
                        return DockingStyle.Bottom;
                    case Syncfusion.Windows.Forms.Tools.DockingStyle.Left:
                        return DockingStyle.Left;
                    case Syncfusion.Windows.Forms.Tools.DockingStyle.Right:
                        return DockingStyle.Right;
                    case Syncfusion.Windows.Forms.Tools.DockingStyle.Tabbed:
                        return DockingStyle.Tabbed;
                    case Syncfusion.Windows.Forms.Tools.DockingStyle.Top:
                        return DockingStyle.Top;
                    // Any Syncfusion member outside these five, or an undefined value cast to the
                    // enum, raises ArgumentException instead of falling back to a default.
                    default:
                        throw (new ArgumentException());
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType) {

            if (destinationType == typeof(Syncfusion.Windows.Forms.Tools.DockingStyle)) {
                // The value is cast directly, so it must be a framework DockingStyle; each member
                // then maps to the Syncfusion member of the same name.
                DockingStyle dockingStyle = (DockingStyle) value;
                switch (dockingStyle) {
                    case DockingStyle.Bottom:
                        return Syncfusion.Windows.Forms.Tools.DockingStyle.Bottom;
                    case DockingStyle.Left:
                        return Syncfusion.Windows.Forms.Tools.DockingStyle.Left;
                    case DockingStyle.Right:
                        return Syncfusion.Windows.Forms.Tools.DockingStyle.Right;
                    case DockingStyle.Tabbed:
                        return Syncfusion.Windows.Forms.Tools.DockingStyle.Tabbed;
                    case DockingStyle.Top:
                        return Syncfusion.Windows.Forms.Tools.DockingStyle.Top;
                    // Undefined values such as (DockingStyle)7 throw ArgumentException here.
                    default:
                        throw (new ArgumentException());
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }

}

/*
 * Exposes a WPF Image as an IImage control proxy. Only the image source and Stretch pass through
 * to the wrapped Image. Caption, KeyTip, IsLarge and IsExtraSmall report fixed values and reject
 * writes. The alignment, padding and border members throw NotSupportedException on both read and
 * write, with a message built from ControlType and the member name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaTro.Types
{
    internal class TeltaTroImageControl : TeltaTroControl, IImage
    {
        /// <summary>
        /// The wrapped Image; every supported member reads or writes it directly.
        /// </summary>
        [NonSerialized]
        internal readonly Image ActualControl;

        /// <summary>
        /// The same Image also goes to the base constructor, so base members and this class act on
        /// one element.
        /// </summary>
        public TeltaTroImageControl(Image img)
            : base(img)
        {
            ActualControl = img;
        }

        /// <summary>
        /// Reads give null so callers can query it; only writes fail.
        /// </summary>
        public string Caption
        {
            get
            {
                return null;
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "Caption"));
            }
        }

        public string KeyTip
        {
            get
            {
                return null;
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "KeyTip"));
            }
        }

        /// <summary>
        /// Unlike Caption, a read also throws, so code that walks all IImage members must handle
        /// NotSupportedException.
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "HorizontalContentAlignment"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "HorizontalContentAlignment"));
            }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "VerticalContentAlignment"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "VerticalContentAlignment"));
            }
        }

        #region IImage Members
        public ControlType ControlType
        {
            get
            {
                // Fixed value that feeds every exception message in this class.
                return ControlType.Image;
            }
        }

        public Uri SmallIcon
        {
            get
            {
                // A missing source reads as null; otherwise it is converted back to a Uri through
                // the ToUri extension.
                ImageSource img = ActualControl.Source;
                return (img == null) ? null : img.ToUri();
            }
            set
            {
                // Null is refused, so an image cannot be cleared through this property.
                if (value == null)
                    throw new ArgumentNullException(nameof(value));

                // Writes the same Source as LargeIcon, so both properties read the same value and
                // the last write wins.
                ActualControl.Source = value.ToImageSource();
            }
        }

        public Uri LargeIcon
        {
            get
            {
                ImageSource img = ActualControl.Source;
                return (img == null) ? null : img.ToUri();
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));

                // Shares Image.Source with SmallIcon.
                ActualControl.Source = value.ToImageSource();
            }
        }

        public bool IsLarge
        {
            get
            {
                // Reads give false, and any write throws.
                return false;
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "IsLarge"));
            }
        }

        public bool IsExtraSmall
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "IsExtraSmall"));
            }
        }

        public Stretch Stretch
        {
            get
            {
                // Passed straight to Image.Stretch, so WPF's stretch modes apply unchanged.
                return ActualControl.Stretch;
            }
            set
            {
                ActualControl.Stretch = value;
            }
        }

        public double LeftPadding
        {
            get
            {
                // The four padding members and the four border thickness members below throw on
                // both get and set.
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "LeftPadding"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "LeftPadding"));
            }
        }

        public double TopPadding
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "TopPadding"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "TopPadding"));
            }
        }

        public double RightPadding
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "RightPadding"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "RightPadding"));
            }
        }

        public double BottomPadding
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "BottomPadding"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "BottomPadding"));
            }
        }

        public double LeftBorderThickness
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "LeftBorderThickness"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "LeftBorderThickness"));
            }
        }

        public double TopBorderThickness
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "TopBorderThickness"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "TopBorderThickness"));
            }
        }

        public double RightBorderThickness
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "RightBorderThickness"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "RightBorderThickness"));
            }
        }

        public double BottomBorderThickness
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "BottomBorderThickness"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "BottomBorderThickness"));
            }
        }
        #endregion IImage Members
    }
}

/*
 * Wraps a map document view as drag-and-drop or clipboard data offered in several formats: a
 * layout port holding a cloned map, a JPEG-exported bitmap, the live map, the view itself, or the
 * view's layout key. The GetDataPresent overloads claim the custom formats through
 * IsSupportedFormat and pass every other format to the base DataObject. The GetData overloads
 * build each value only when it is asked for, so every request for a layout port or bitmap
 * produces a new object.
 */
using System;
using TeltaTro.Layout.Windows;
using TeltaTro.Mapping;
using System.Windows.Forms;
using TeltaTro.Windows.Application;
using System.Drawing;

namespace TeltaTro.Windows.Application
{
    public class MapDataObject : DataObject
    {
        /// <summary>
        /// The single source for every format served; the constructor guarantees it is non-null.
        /// </summary>
        IMapDocumentView _mapDocView;

        public MapDataObject(IMapDocumentView mapDocView)
        {
            if (mapDocView == null)
            {
                throw new System.ArgumentNullException();
            }

            this._mapDocView = mapDocView;
        }

        /// <summary>
        /// Answers true for the four custom names without checking the base store; any other name
        /// is decided by DataObject.
        /// </summary>
        public override bool GetDataPresent(string format)
        {
            if (IsSupportedFormat(format))
            {
                return true;
            }
            return base.GetDataPresent(format);
        }

        public override bool GetDataPresent(string format, bool autoConvert)
        {
            if (IsSupportedFormat(format))
            {
                return true;
            }
            return base.GetDataPresent(format, autoConvert);
        }

        /// <summary>
        /// Only LayoutPort, Bitmap and Map count as custom types here.
        /// </summary>
        public override bool GetDataPresent(Type format)
        {
            if (IsSupportedFormat(format))
            {
                return true;
            }
            return base.GetDataPresent(format);
        }

        public override object GetData(string format)
        {
            // Names are matched with the string == operator, which is ordinal and case-sensitive,
            // so "teltatro.mapping.map" falls through to the base.
            if (format == "TeltaTro.Layout.Windows.LayoutPort")
            {
                return CreateLayoutPort();
            }
            else if (format == System.Windows.Forms.DataFormats.Bitmap)
            {
                return CreateMapBitmap();
            }
            else if (format == "TeltaTro.Mapping.Map")
            {
                return _mapDocView.MapControl.Map;
            }
            else if (format == "TeltaTro.Layout.Core.LayoutFeature.Key")
            {
                // The key exists only when the view is itself a LayoutPort; for any other view
                // this returns null instead of asking the base.
                LayoutPort layoutPort = _mapDocView as LayoutPort;
                if (layoutPort != null)
                {
                    return layoutPort.Key;
                }
                else
                {
                    return null;
                }

            }
            else
            {
                return base.GetData(format);
            }
        }

        public override object GetData(Type format)
        {
            if (format == typeof(LayoutPort))
            {
                return CreateLayoutPort();
            }
            else if (format == typeof(Bitmap))
            {
                return CreateMapBitmap();
            }
            else if (format == typeof(Map))
            {
                return _mapDocView.MapControl.Map;
            }
            else
            {
                return base.GetData(format);
            }
        }

        /// <summary>
        /// Also serves the view object itself; autoConvert matters only for formats handed to the
        /// base.
        /// </summary>
        public override object GetData(string format, bool autoConvert)
        {
            if (format == "TeltaTro.Layout.Windows.LayoutPort")
            {
                return CreateLayoutPort();
            }
            else if (format == System.Windows.Forms.DataFormats.Bitmap)
            {
                return CreateMapBitmap();
            }
            else if (format == "TeltaTro.Mapping.Map")
            {
                return _mapDocView.MapControl.Map;
            }
            else if (format == "TeltaTro.Windows.Application.IMapDocumentView")
            {
                return _mapDocView;
            }
            else
            {
                return base.GetData(format, autoConvert);
            }
        }

        private bool IsSupportedFormat(string format)
        {
            if (format == "TeltaTro.Layout.Windows.LayoutPort"
                || format == System.Windows.Forms.DataFormats.Bitmap
                || format == "TeltaTro.Mapping.Map"
                || format == "TeltaTro.Windows.Application.IMapDocumentView")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool IsSupportedFormat(Type format)
        {
            if (format == typeof(LayoutPort)
                || format == typeof(Bitmap)
                || format == typeof(Map))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Wraps a clone of the map rather than the map the view keeps drawing.
        /// </summary>
        private LayoutPort CreateLayoutPort()
        {
            return new MapLayoutPort((Map)_mapDocView.MapControl.Map.Clone());
        }

        private Bitmap CreateMapBitmap()
        {
            // Renders the current map through MapExport as a JPEG image.
            MapExport bitmapExport = new MapExport(_mapDocView.MapControl.Map);
            bitmapExport.Format = ExportFormat.Jpeg;
            System.Drawing.Image image = bitmapExport.Export();
            // Throws FormatException if the exporter returns a non-Bitmap Image, such as a
            // Metafile, so callers never receive null.
            if (image is Bitmap == false)
            {
                throw new FormatException();
            }
            return image as Bitmap;
        }
    }
}

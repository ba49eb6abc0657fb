using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.AccessControl;
using System.Text;
using System.Text.RegularExpressions;
using TeltaTro.Types;
using Resource = TeltaTro.MelsaNex.Samples.LayoutTemplate.Properties.Resource;

namespace TeltaTro.MelsaNex.Samples.LayoutTemplate
{
    /// <summary>
    /// Kinds of layout items, as LayoutPageItemInfo attribute 11 reports them.
    /// </summary>
    public enum LayoutItemType
    {
        LayoutItemTypeEmpty = 0,
        LayoutItemTypeMapper = 1,
        LayoutItemTypeBrowser = 2,
        LayoutItemTypeLegend = 3,
        LayoutItemTypeText = 4,
        LayoutItemTypeShape = 5,
        LayoutItemTypeImage = 6,
        LayoutItemTypeCustomFrame = 7
    }

    /// <summary>
    /// Kinds of shape items, as ObjectInfo attribute 1 of the item's object reports them.
    /// </summary>
    public enum LayoutItemShapeType
    {
        LayoutItemShapeTypeEllipse = 1,
        LayoutItemShapeTypeLine = 2,
        LayoutItemShapeTypePolyline = 3,
        LayoutItemShapeTypePoint = 4,
        LayoutItemShapeTypeRectangle = 5,
        LayoutItemShapeTypeRoundedRectangle = 6,
        LayoutItemShapeTypePolygon = 7
    }

    /// <summary>
    /// Alignment of a text item, as ObjectInfo attribute 5 of the item's object reports it.
    /// </summary>
    public enum LayoutPageTextAlignment
    {
        LayoutPageTextAlignmentLeft = 0,
        LayoutPageTextAlignmentCenter = 1,
        LayoutPageTextAlignmentRight = 2
    }

    /// <summary>
    /// The legend item attributes that a template keeps.
    /// </summary>
    public enum LayoutLegendInfoType
    {
        LayoutLegendTeltaTro = 1,
        LayoutLegendMapTitle,
        LayoutLegendMapTitleFont,
        LayoutLegendMapSubTitle,
        LayoutLegendMapSubTitleFont,
        LayoutLegendMapStyle,
        LayoutLegendStyleTextFont,
        LayoutLegendAutoFontSize,
        LayoutLegendLineWidth,
        LayoutLegendRegionWidth,
        LayoutLegendRegionHeight
    }

    /// <summary>
    /// Writes script lines indented by a number of spaces.
    /// </summary>
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendLine(this StringBuilder builder, int indent, string text)
        {
            return builder.Append(' ', indent).AppendLine(text);
        }
    }

    /// <summary>
    /// Reads the layout window through the host's script functions, and formats values for the
    /// template script.
    /// </summary>
    public static class LayoutHelper
    {
        /// <summary>
        /// The front document window when it is a layout; otherwise null.
        /// </summary>
        public static IWindowInfo GetActiveLayoutwindow(ITeltaTroPro application)
        {
            var window = application.DockingManager.FrontDocumentWindow;
            return window != null && window.WindowType == WindowType.LayoutWindow ? window : null;
        }

        public static int GetLayoutCurrentPage(ITeltaTroPro application, int windowId)
        {
            int page;
            int.TryParse(application.EvalMapBasicCommand(string.Format("LayoutInfo({0},12)", windowId)), out page);
            return page;
        }

        public static void SetCurrentPage(ITeltaTroPro application, int windowId, int page)
        {
            application.RunMapBasicCommand(string.Format("Set Layout Window {0} Page {1}", windowId, page), false);
        }

        public static string GetWindowInfo(ITeltaTroPro application, int windowId, int attribute)
        {
            return application.EvalMapBasicCommand(string.Format("WindowInfo({0},{1})", windowId, attribute));
        }

        public static string GetLegendInfo(ITeltaTroPro application, int layoutWindowId, int itemId, int attribute, int pageIndex)
        {
            return application.EvalMapBasicCommand(string.Format("LegendFrameInfo({0},{1},{2},{3})", layoutWindowId, pageIndex, itemId, attribute));
        }

        public static string GetFrameMetadataValue(ITeltaTroPro application, int layoutWindowId, int pageIndex, int itemId, string key)
        {
            return application.EvalMapBasicCommand(string.Format("LayoutPageItemMetadata$({0},{1},{2},\"{3}\")", layoutWindowId, pageIndex, itemId, key));
        }

        /// <summary>
        /// Names the mapper frame by its place in the layout (page and item), so a legend finds
        /// the same id for the frame it is tied to.
        /// </summary>
        public static string GetFrameUniqueId(ITeltaTroPro application, int layoutWindowId, int itemId, int pageIndex)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", layoutWindowId, pageIndex, itemId);
        }

        /// <summary>
        /// The item of the mapper frame that shows the map window, and its page; -1 when no frame
        /// shows it.
        /// </summary>
        public static int GetFrameIdFromMapWindowId(ITeltaTroPro application, int layoutWindowId, int mapWindowId, out int pageIndex)
        {
            var pages = ToInt(application.EvalMapBasicCommand(string.Format("LayoutInfo({0},11)", layoutWindowId)));
            for (pageIndex = 1; pageIndex <= pages; pageIndex++)
            {
                var items = ToInt(application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0}, {1}, {2}, {3})", layoutWindowId, pageIndex, -1, 22)));
                for (var item = 1; item <= items; item++)
                {
                    if (ToInt(application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},11)", layoutWindowId, pageIndex, item))) == (int)LayoutItemType.LayoutItemTypeMapper
                        && ToInt(application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},5)", layoutWindowId, pageIndex, item))) == mapWindowId)
                    {
                        return item;
                    }
                }
            }
            pageIndex = 0;
            return -1;
        }

        /// <summary>
        /// The names of every item on every page of the layout.
        /// </summary>
        public static HashSet<string> GetItemNameList(ITeltaTroPro application, int layoutWindowId)
        {
            var names = new HashSet<string>();
            var pages = ToInt(application.EvalMapBasicCommand(string.Format("LayoutInfo({0},11)", layoutWindowId)));
            for (var page = 1; page <= pages; page++)
            {
                var items = ToInt(application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0}, {1}, {2}, {3})", layoutWindowId, page, -1, 22)));
                for (var item = 1; item <= items; item++)
                {
                    var name = application.EvalMapBasicCommand(string.Format("LayoutPageItemInfo({0},{1},{2},14)", layoutWindowId, page, item));
                    if (!string.IsNullOrEmpty(name))
                    {
                        names.Add(name);
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// True for no name, or for a name of the form the template gives items itself
        /// ("Map-2", "Browser-1", "Legend-3").
        /// </summary>
        public static bool IsItemNameEmptyOrDefault(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }
            var kinds = string.Join("|", Regex.Escape(Resource.Map), Regex.Escape(Resource.Browser), Regex.Escape(Resource.Legend));
            return Regex.IsMatch(name, "^(" + kinds + ")-[0-9]+$");
        }

        /// <summary>
        /// Text as it stands inside a quoted script string: quotes doubled, line breaks as \n.
        /// </summary>
        public static string ConvertTextForTemplate(string text)
        {
            return (text ?? string.Empty).Replace("\"", "\"\"").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        public static double StringToDouble(string value)
        {
            double result;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// A number as the script writes it: a '.' decimal point and at most the given decimals.
        /// </summary>
        public static string DoubleToMbString(double value, int decimals)
        {
            return Math.Round(value, decimals).ToString("0." + new string('#', decimals), CultureInfo.InvariantCulture);
        }

        public static string DoubleToMbString(string value, int decimals)
        {
            return DoubleToMbString(StringToDouble(value), decimals);
        }

        /// <summary>
        /// The name of the last folder of a path (either separator), e.g. C:\out\Roads gives Roads.
        /// </summary>
        public static string GetDirectoryName(string path)
        {
            var parts = (path ?? string.Empty).TrimEnd('\\', '/').Split('\\', '/');
            return parts[parts.Length - 1];
        }

        /// <summary>
        /// The images folder of a template, relative to the folder that holds its script.
        /// </summary>
        public static string GetImageFolderPath(string templateFolderPath)
        {
            return GetDirectoryName(templateFolderPath) + "\\Images";
        }

        /// <summary>
        /// The file name with the time of day appended, so an existing file of that name is kept.
        /// </summary>
        public static string GetUniqueFileName(string fileName)
        {
            return fileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether files can be written to the gallery folder of the template type (made if
        /// missing).
        /// </summary>
        public static bool DirectoryHasPermission(TemplateType type, FileSystemRights rights)
        {
            var folder = LayoutTemplateFileManager.Instance.TemplateTypeToFolderPath(type);
            try
            {
                Directory.CreateDirectory(folder);
                var probe = Path.Combine(folder, Guid.NewGuid().ToString("N"));
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static int ToInt(string value)
        {
            int result;
            int.TryParse(value, out result);
            return result;
        }
    }
}

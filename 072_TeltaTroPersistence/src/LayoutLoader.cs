/*
 * Rebuilds a layout from its saved XML node. Load creates an off-screen LayoutControl and
 * registers it in the workspace loader's dictionary under the node's id. It then reads alias,
 * display conditions, page counts, zoom and center, loads each entry of the feature list and
 * finally synchronizes the layout's ports. Each entry is dispatched on the child it carries (a
 * layout frame holding a map, browser or empty port; a text adornment; a scale bar; a north arrow;
 * or a plain feature), then gets a drop shadow and, for frames, a placeholder tag. Maps and
 * browser forms are resolved by ref through that dictionary, and those embedded in frames are
 * added to the shared embedded list. The private loaders use _layoutControl and _layout, which
 * only Load sets, while the internal overloads take the control as a parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Text;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Windows.Forms;
using TeltaTro.Browser;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// Utility class to load a layout document from workspace file.
    /// </summary>
    class LayoutLoader : GenericLoader
    {
        /// <summary>
        /// Set by Load to the LayoutDoc of _layoutControl. The private feature loaders read both
        /// fields, so they depend on Load having run first.
        /// </summary>
        TeltaTro.Layout.Layout _layout = null;
        LayoutControl _layoutControl = null; //the LayoutControl is the object that contains the _layout object
        WorkSpaceLoader _wsLoader = null;
        /// <summary>
        /// Supplied by the caller. Every map or browser form embedded in a layout frame is appended
        /// to it.
        /// </summary>
        ArrayList _embeddedList = null;

        internal LayoutLoader(XmlDocument doc, WorkSpaceLoader workspaceLoader, ArrayList embeddedList)
            : base(doc)
        {
            _wsLoader = workspaceLoader;
            _embeddedList = embeddedList;
        }

        /// <summary>
        /// AdornmentText, AdornmentFrame, AdornmentFrameSize, AdornmentLayout and Offset are all
        /// indexed without null checks, so each must be present.
        /// </summary>
        internal LayoutFeature LoadTextGeometry(XmlNode nodeTextAdornment, LayoutControl layoutControl, bool bReplaceableText)
        {
            // MXP AdornmentText
            XmlNode nodeAdornmentText = nodeTextAdornment["AdornmentText", "http://www.teltatro.com/mxp"];
            string text = NodeText(nodeAdornmentText, "Text");
            // MXP FontStyle
            TeltaTro.Styles.Font style = LoadFontStyle(nodeAdornmentText["FontStyle", "http://www.teltatro.com/mxp"]);
            // MXP AdornmentFrame
            XmlNode nodeAdornmentFrame = nodeTextAdornment["AdornmentFrame", "http://www.teltatro.com/mxp"];
            // MXP AdornmentFrameSize
            double height;
            XmlNode nodeAdornmentFrameSize = nodeAdornmentFrame["AdornmentFrameSize", "http://www.teltatro.com/mxp"];
            NodeDouble(nodeAdornmentFrameSize, "ImageHeight", out height);
            double width;
            NodeDouble(nodeAdornmentFrameSize, "ImageWidth", out width);
            // MXP AdornmentLayout
            XmlNode nodeAdornmentLayout = nodeTextAdornment["AdornmentLayout", "http://www.teltatro.com/mxp"];
            XmlNode nodeAdornmentFrameOffset = nodeAdornmentLayout["Offset", "http://www.teltatro.com/mxp"];
            double offsetX;
            NodeDouble(nodeAdornmentFrameOffset, "XOffset", out offsetX);
            double offsetY;
            NodeDouble(nodeAdornmentFrameOffset, "YOffset", out offsetY);
            DPoint origin = new DPoint(offsetX, offsetY);

            // The placeholder path embeds a ReplaceableText port instead of adding a feature. It
            // builds a System.Drawing.Font from the style's name and its size in points, and it
            // never reads the angle.
            if (bReplaceableText) //legacy replacable text placeholder
            {
                System.Drawing.Font font = new System.Drawing.Font(style.Name, (float)style.Size, GraphicsUnit.Point);
                ReplaceableText replaceableText = new ReplaceableText(new System.Drawing.Point(0, 0), "", text, font, style.ForeColor); //arguments are Location,Mappoint,text,font,forecolor
                // The rectangle runs from the offset to offset plus size: offset (1, 2) with width
                // 3 and height 0.5 gives corners (1, 2) and (4, 2.5).
                DRect layoutBoundingRect = new DRect(offsetX, offsetY, offsetX + width, offsetY + height);
                layoutControl.Embed(replaceableText, layoutBoundingRect); //embed the textport directly
                // Wraps the embedded port's key in a LayoutFeature, so the caller handles it like
                // any other feature.
                return new LayoutFeature(replaceableText.Key, layoutControl.LayoutDoc);
            }

            // The non-placeholder path alone reads the rotation angle. It creates text geometry at
            // the layout's paper scale and adds it with a TextStyle built from the font style.
            double angle;
            NodeDouble(nodeAdornmentLayout, "AdornmentAngle", out angle);
            TeltaTro.Geometry.LegacyText layoutText = TextFactory.CreateLayoutText(layoutControl.LayoutDoc, layoutControl.LayoutDoc.PaperScale, new DRect(offsetX, offsetY, offsetX + width, offsetY + height), text, angle, style);
            return layoutControl.LayoutDoc.Features.Add(layoutText, new TeltaTro.Styles.TextStyle(style)); //return the layoutfeature (port) back to the caller
        }

        /// <summary>
        /// Load scale bar to the associated map's scale bar adornment
        /// </summary>
        /// <param name="nodeAdornment"></param>
        /// <returns></returns>
        private LayoutFeature LoadScaleBar(XmlNode nodeAdornment)
        {
            // The ref attribute names the map in the workspace dictionary. The as-cast yields null
            // when that entry is not a Map.
            string strRef = nodeAdornment.Attributes["ref"].Value;
            TeltaTro.Mapping.Map map = _wsLoader.Dictionary[strRef] as TeltaTro.Mapping.Map;
            return LoadScaleBar(nodeAdornment, _layoutControl, map);
        }
        /// <summary>
        /// The frame is optional here. Without AdornmentFrameSize, width and height stay 0; without
        /// AdornmentFrame, no background brush or border style is applied. The adornment itself is
        /// built by AdornmentLoader with an empty Size.
        /// </summary>
        internal LayoutFeature LoadScaleBar(XmlNode nodeAdornment, LayoutControl layoutControl, TeltaTro.Mapping.Map map)
        {
            double width = 0;
            double height = 0;
            System.Drawing.Size size = new System.Drawing.Size(0, 0);
            // MXP AdornmentFrame
            XmlNode nodeAdornmentFrame = nodeAdornment["AdornmentFrame", "http://www.teltatro.com/mxp"];
            System.Drawing.SolidBrush bitmapFillStyle = null;
            BaseLineStyle lineStyle = null;
            if (nodeAdornmentFrame != null)
            {
                // MXP AdornmentFrameSize
                XmlNode nodeAdornmentFrameSize = nodeAdornmentFrame["AdornmentFrameSize", "http://www.teltatro.com/mxp"];
                if (nodeAdornmentFrameSize != null)
                {
                    NodeDouble(nodeAdornmentFrameSize, "ImageHeight", out height);
                    NodeDouble(nodeAdornmentFrameSize, "ImageWidth", out width);
                }
                LoadAreaStyle(nodeAdornmentFrame["AreaStyle", "http://www.teltatro.com/mxp"], out bitmapFillStyle, out lineStyle);
            }

            string strName = GetAttribute(nodeAdornment, "name", "");
            AdornmentLoader loader = new AdornmentLoader(WorkSpaceDoc, _wsLoader);
            TeltaTro.Mapping.ScaleBarAdornment adornment = loader.LoadScaleBarAdornment(nodeAdornment, strName, size, map);
            if (bitmapFillStyle != null)
            {
                adornment.BackgroundBrush = bitmapFillStyle;
            }
            // The adornment's own border is always turned off. Any border comes from the port's
            // BorderStyle, taken from the area style's line style.
            adornment.Border = false;

            // MXP AdornmentLayout
            XmlNode nodeAdornmentLayout = nodeAdornment["AdornmentLayout", "http://www.teltatro.com/mxp"];
            XmlNode nodeAdornmentFrameOffset = nodeAdornmentLayout["Offset", "http://www.teltatro.com/mxp"];
            double offsetX;
            NodeDouble(nodeAdornmentFrameOffset, "XOffset", out offsetX);
            double offsetY;
            NodeDouble(nodeAdornmentFrameOffset, "YOffset", out offsetY);

            TeltaTro.Layout.Windows.ScaleBarLayoutPort scaleBarPort = new TeltaTro.Layout.Windows.ScaleBarLayoutPort(adornment);
            if (lineStyle != null)
            {
                // The as-cast leaves BorderStyle null when the loaded line style is not a
                // SimpleLineStyle.
                scaleBarPort.BorderStyle = lineStyle as SimpleLineStyle;
            }

            layoutControl.Embed(scaleBarPort, new DRect(offsetX, offsetY, offsetX + width, offsetY + height));
            return new LayoutFeature(scaleBarPort.Key, layoutControl.LayoutDoc);
        }

        /// <summary>
        /// Lod north arrow to the associated map's north arrow adornment
        /// </summary>
        /// <param name="nodeAdornment"></param>
        /// <returns></returns>
        internal LayoutFeature LoadNorthArrow(XmlNode nodeNorthArrowAdornment, LayoutControl layoutControl, TeltaTro.Mapping.Map map)
        {
            // MXP PlotMark
            XmlNode nodePlotMark = nodeNorthArrowAdornment.FirstChild;

            // MXP AdornmentFrame
            XmlNode nodeAdornmentFrame = nodeNorthArrowAdornment["AdornmentFrame", "http://www.teltatro.com/mxp"];

            // MXP AdornmentFrameSize
            XmlNode nodeAdornmentFrameSize = nodeAdornmentFrame["AdornmentFrameSize", "http://www.teltatro.com/mxp"];
            // Unlike the scale bar, the north arrow requires AdornmentFrame and
            // AdornmentFrameSize; both are indexed without null checks.
            double height;
            NodeDouble(nodeAdornmentFrameSize, "ImageHeight", out height);
            double width;
            NodeDouble(nodeAdornmentFrameSize, "ImageWidth", out width);

            // MXP AdornmentLayout
            XmlNode nodeAdornmentLayout = nodeNorthArrowAdornment["AdornmentLayout", "http://www.teltatro.com/mxp"];
            XmlNode nodeAdornmentFrameOffset = nodeAdornmentLayout["Offset", "http://www.teltatro.com/mxp"];
            double offsetX;
            NodeDouble(nodeAdornmentFrameOffset, "XOffset", out offsetX);
            double offsetY;
            NodeDouble(nodeAdornmentFrameOffset, "YOffset", out offsetY);

            // The port is bound to the given map when it is created. Its point style and border
            // are set afterwards, and it is embedded last.
            NorthArrowLayoutPort arrowPort = new NorthArrowLayoutPort(map);

            System.Drawing.SolidBrush bitmapFillStyle = null;
            BaseLineStyle lineStyle = null;
            LoadAreaStyle(nodeAdornmentFrame["AreaStyle", "http://www.teltatro.com/mxp"], out bitmapFillStyle, out lineStyle);

            // The point style is read from the PointStyle child of the adornment's first child
            // node, found by position rather than name, so the plot mark must come first. A loaded
            // style that is not a BasePointStyle becomes null.
            arrowPort.PointStyle = _wsLoader.LoadStyle(nodePlotMark["PointStyle", "http://www.teltatro.com/mxp"]) as BasePointStyle;
            if (lineStyle != null)
            {
                arrowPort.BorderStyle = lineStyle as SimpleLineStyle;
            }

            DRect rect = new DRect(offsetX, offsetY, offsetX + width, offsetY + height);
            layoutControl.Embed(arrowPort, rect);
            return new LayoutFeature(arrowPort.Key, layoutControl.LayoutDoc);
        }
        private LayoutFeature LoadNorthArrow(XmlNode nodeNorthArrowAdornment)
        {
            // Resolves the map the same way as the scale bar, through the ref attribute and the
            // workspace dictionary.
            string strRef = nodeNorthArrowAdornment.Attributes["ref"].Value;
            TeltaTro.Mapping.Map map = _wsLoader.Dictionary[strRef] as TeltaTro.Mapping.Map;
            return LoadNorthArrow(nodeNorthArrowAdornment, _layoutControl, map);
        }

        /// <summary>
        /// Load any feature.  
        /// </summary>
        /// <param name="nodeFeature">The "Feature" node</param>
        /// <param name="layoutControl">The layout document to add feature to.</param>
        /// <returns></returns>
        internal LayoutFeature LoadFeature(XmlNode nodeFeature, LayoutControl layoutControl)
        {
            // Any exception while parsing the geometry, converting it or loading the style is
            // caught and only written to debug output. A malformed feature therefore returns null,
            // and LoadFeatures skips it.
            LayoutFeature feature = null;
            try
            {
                // MXP Geom
                XmlNode nodeGeom = nodeFeature["Geom", "http://www.teltatro.com/mxp"];
                FeatureGeometry pgeometry = GmlReader.ParseGeometry(new XmlNodeReader(nodeGeom));
                // The parsed geometry is copied into the layout document's feature coordinate
                // system before it is added.
                FeatureGeometry geometry = pgeometry.CopyFeatureGeometry(layoutControl.LayoutDoc.FeatureCoordSys);

                // MXP Style
                XmlNode nodeStyle = nodeFeature["Style", "http://www.teltatro.com/mxp"];
                // The style is loaded from the first child of the Style node.
                Style style = _wsLoader.LoadStyle(nodeStyle.FirstChild);

                feature = layoutControl.LayoutDoc.Features.Add(geometry, style);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc.Message);
            }

            return feature;
        }

        internal void ApplyDropShadow(XmlNode nodeLayoutFeature, ref LayoutFeature layoutFeature)
        {
            // MXP LayoutFeatureDropShadow
            XmlNode nodeDropShadow = nodeLayoutFeature["LayoutFeatureDropShadow", "http://www.teltatro.com/mxp"];
            if (nodeDropShadow != null)
            {
                XmlNode nodePoint = nodeDropShadow["Offset", "http://www.teltatro.com/mxp"];
                double x;
                NodeDouble(nodePoint, "XOffset", out x);
                double y;
                NodeDouble(nodePoint, "YOffset", out y);
                // An offset is applied only when it is nonzero, so a saved 0 leaves the feature's
                // existing drop shadow offset in place.
                if (x != 0)
                {
                    layoutFeature.DropShadowXOffset = x;
                }
                if (y != 0)
                {
                    layoutFeature.DropShadowYOffset = y;
                }
            }
        }

        /// <summary>
        /// Does nothing for a null port or when there is no placeholder tag child. Otherwise it
        /// sets the tag text, then the font and color from the tag's FontStyle.
        /// </summary>
        internal void ApplyPlaceholderTag(XmlNode nodeFeature, ref LayoutPort layoutPort)
        {
            if (layoutPort != null)
            {
                //load the PlaceholderTag if there is one
                System.Drawing.Font font;
                Color fontColor;
                XmlNode nodePlaceholderTag = nodeFeature["LayoutFeaturePlaceholderTag", "http://www.teltatro.com/mxp"];
                if (nodePlaceholderTag != null)
                {
                    //set the layoutPort's placeholdertag
                    layoutPort.PlaceholderTag = NodeText(nodePlaceholderTag, "Text");

                    //get the font info and apply it to the layout port in one atomic unit
                    LoadSystemFont(nodePlaceholderTag["FontStyle", "http://www.teltatro.com/mxp"], out font, out fontColor);
                    layoutPort.Font = font;
                    layoutPort.FontColor = fontColor;
                }
            }
        }

        private void LoadFeatures(XmlNode nodeFeatureList)
        {
            // Checks every child of the list for LayoutFrame, TextAdornment, ScaleBarAdornment and
            // NorthArrowAdornment, in that order, and the first one present decides the loader. A
            // node with none of them is loaded from its Feature child.
            foreach (XmlNode nodeFeature in nodeFeatureList)
            {
                //the main object here is the layoutFeature.
                //this is what ultimately gets loaded at the end.
                LayoutFeature layoutFeature = null;
                // MXP LayoutFrame
                XmlNode nodeLayoutFrame = nodeFeature["LayoutFrame", "http://www.teltatro.com/mxp"];
                // MXP AdornmentText
                XmlNode nodeTextAdornment = nodeFeature["TextAdornment", "http://www.teltatro.com/mxp"];
                // MXP ScaleBarLayoutPort
                XmlNode nodeScaleBarAdornment = nodeFeature["ScaleBarAdornment", "http://www.teltatro.com/mxp"];
                // MXP NorthArrowLayoutPort
                XmlNode nodeNorthArrowAdornment = nodeFeature["NorthArrowAdornment", "http://www.teltatro.com/mxp"];
                // MXP Feature
                if (nodeLayoutFrame != null)
                {
                    layoutFeature = LoadLayoutFrame(nodeLayoutFrame);
                }
                else if (nodeTextAdornment != null)
                {
                    // The presence of a placeholder tag switches a text adornment to the
                    // replaceable-text path.
                    bool bReplaceable = (nodeFeature["LayoutFeaturePlaceholderTag", "http://www.teltatro.com/mxp"] != null);
                    layoutFeature = LoadTextGeometry(nodeTextAdornment, _layoutControl, bReplaceable);
                }
                else if (nodeScaleBarAdornment != null)
                {
                    layoutFeature = LoadScaleBar(nodeScaleBarAdornment);
                }
                else if (nodeNorthArrowAdornment != null)
                {
                    layoutFeature = LoadNorthArrow(nodeNorthArrowAdornment);
                }
                else
                {
                    XmlNode nodeMapsight = nodeFeature["Feature", "http://www.teltatro.com/mxp"];
                    layoutFeature = LoadFeature(nodeMapsight, _layoutControl);
                }

                // A frame whose browser form did not resolve, or a feature that failed to load,
                // comes back null. It is skipped without a drop shadow or placeholder tag.
                if (layoutFeature == null)
                {
                    continue;
                }

                ApplyDropShadow(nodeFeature, ref layoutFeature);
                if (layoutFeature.IsFrame)
                {
                    // The port is cast to LayoutPort. A port of another type becomes null, and
                    // ApplyPlaceholderTag then ignores it.
                    LayoutPort layoutPort = layoutFeature.Port as LayoutPort;
                    ApplyPlaceholderTag(nodeFeature, ref layoutPort);
                }
            }
        }

        /// <summary>
        /// A frame without a LineStyle child gets the stock black line style. A LineStyle that does
        /// not load as a SimpleLineStyle yields null.
        /// </summary>
        internal SimpleLineStyle LoadFrameStyle(XmlNode nodeLayoutFrame)
        {
            // MXP LineStyle
            XmlNode nodeLineStyle = nodeLayoutFrame["LineStyle", "http://www.teltatro.com/mxp"];
            if (nodeLineStyle != null)
            {
                return LoadStyle(nodeLineStyle) as SimpleLineStyle;
            }
            else
            {
                return StockStyles.BlackLineStyle();
            }
        }

        /// <summary>
        /// Apply a maprenderer to some other kind of layout port (i.e. adornment object,
        /// then name that layout port and also its layout border style (also defined by the maprenderer)
        /// </summary>
        /// <param name="nodeLayoutFrame"></param>
        /// <returns></returns>
        private LayoutFeature LoadLayoutFrame(XmlNode nodeLayoutFrame)
        {
            LayoutPort port = null; //a LayoutPort is defined in TeltaTro.Layout.Windows as "base" class for adornments layout ports
            // Size and position come from the frame's Offset and LayoutFrameSize children.
            DRect rect = LoadFrameRect(nodeLayoutFrame); //the size and location of an adornment layout port

            // MXP MapDefinitionRef
            XmlNode nodeMapDefinitionRef = nodeLayoutFrame["MapDefinitionRef", "http://www.teltatro.com/mxp"];
            // MXP BrowserDefinitionRef
            XmlNode nodeBrowserDefinitionRef = nodeLayoutFrame["BrowserDefinitionRef", "http://www.teltatro.com/mxp"];
            // A map ref takes precedence over a browser ref when both are present. A frame with
            // neither ref becomes an empty port.
            if (nodeMapDefinitionRef != null)
            {
                string strRef = nodeMapDefinitionRef.Attributes["ref"].Value;
                TeltaTro.Mapping.Map map = _wsLoader.Dictionary[strRef] as TeltaTro.Mapping.Map;

                TeltaTro.Layout.Windows.MapLayoutPort mapPort = new TeltaTro.Layout.Windows.MapLayoutPort(map);

                // The map is embedded in a MapLayoutPort filling the frame rectangle.
                _layoutControl.Embed(mapPort, rect);
                port = mapPort;

                // Each embedded map or browser form is recorded in the caller's shared list.
                _embeddedList.Add(map);
            }
            else if (nodeBrowserDefinitionRef != null)
            {
                string strRef = nodeBrowserDefinitionRef.Attributes["ref"].Value;
                BrowserForm breForm = _wsLoader.Dictionary[strRef] as BrowserForm;
                // Unlike the map branch, a ref that does not resolve to a BrowserForm leaves port
                // null, so nothing is embedded for this frame.
                if (breForm != null)
                {
                    BrowserLayoutPort browserPort = new BrowserLayoutPort(breForm);
                    _layoutControl.Embed(browserPort, rect);
                    port = browserPort;

                    _embeddedList.Add(breForm);
                }
            }
            else
            {
                EmptyLayoutPort emptyPort = new EmptyLayoutPort();
                _layoutControl.Embed(emptyPort, rect);
                port = emptyPort;
            }

            if (port != null)
            {
                // The port keeps its existing border style when the frame style loads as null.
                SimpleLineStyle frameStyle = LoadFrameStyle(nodeLayoutFrame);
                if (frameStyle != null)
                {
                    port.BorderStyle = frameStyle;
                }
            }

            // If the browser form was not found, port is null here and no feature is returned.
            if (port == null)
            {
                return null;
            }
            // The feature is tied to _layout, the document of the control created in Load.
            return new LayoutFeature(port.Key, _layout);
        }

        internal DRect LoadFrameRect(XmlNode nodeLayoutFrame)
        {
            // MXP Offset
            XmlNode nodeOffset = nodeLayoutFrame["Offset", "http://www.teltatro.com/mxp"];
            double offsetX;
            NodeDouble(nodeOffset, "XOffset", out offsetX);
            double offsetY;
            NodeDouble(nodeOffset, "YOffset", out offsetY);

            // MXP LayoutFrameSize
            XmlNode nodeLayoutFrameSize = nodeLayoutFrame["LayoutFrameSize", "http://www.teltatro.com/mxp"];
            double frameHeight = XmlConvert.ToDouble(nodeLayoutFrameSize["Height", "http://www.teltatro.com/mxp"].InnerText);
            double frameWidth = XmlConvert.ToDouble(nodeLayoutFrameSize["Width", "http://www.teltatro.com/mxp"].InnerText);

            // Offset (0.5, 1) with width 4 and height 3 gives DRect(0.5, 1, 4.5, 4).
            return new DRect(offsetX, offsetY, offsetX + frameWidth, offsetY + frameHeight);
        }

        internal void SynchronizeLayoutPorts(ILayoutPortCollection ports)
        {
            // The foreach casts each port to LayoutPort, so every port in the collection must be a
            // LayoutPort.
            foreach (LayoutPort port in ports)
            {
                port.Synchronize();
            }
        }

        internal LayoutControl Load(XmlNode nodeLayout)
        {
            // Each call creates a new control and replaces the fields that the private feature
            // loaders use.
            _layoutControl = new LayoutControl(null);
            _layoutControl.Size = new System.Drawing.Size(100, 100); //no window so use a small buffer size since its never used
            _layout = _layoutControl.LayoutDoc;

            _layout.PaperUnit = PaperUnit.Inch; //Layout MXP has no info of underlying paper unit so use same as classic: inches.

            string strID = nodeLayout.Attributes["id"].Value;
            // Registered under the layout's id before any feature loads, so the control can be
            // found by that id in the workspace dictionary.
            _wsLoader.Dictionary.Add(strID, _layoutControl);

            try
            {
                _layout.Alias = GetAttribute(nodeLayout, "alias", _layout.Alias); //layout alias is optional
            }
            catch (ArgumentException)
            {
                //do nothing?....optional
            }
            // Name also comes from the alias attribute and falls back to the current name. Unlike
            // Alias, an exception here is not caught.
            _layout.Name = GetAttribute(nodeLayout, "alias", _layout.Name);

            // MXP LayoutDisplayConditions
            XmlNode nodeLayoutDisplayConditions = nodeLayout["LayoutDisplayConditions"];
            // Rulers and page breaks default to off when their attributes are absent.
            _layout.Rulers = GetAttribute(nodeLayoutDisplayConditions, "showRulers", false);
            _layout.ShowPageBreaks = GetAttribute(nodeLayoutDisplayConditions, "showPageBreaks", false);

            //this is what actually loads the Layout Sizing info onto TeltaTro.Layout.Layout object
            XmlNode nodeLayoutSize = nodeLayoutDisplayConditions["LayoutSize", "http://www.teltatro.com/mxp"];
            // The page counts fall back to the layout's current values when the attributes are
            // missing.
            this._layout.HeightInPages = GetAttribute(nodeLayoutSize, "numPagesHigh", this._layout.HeightInPages);
            this._layout.WidthInPages = GetAttribute(nodeLayoutSize, "numPagesWide", this._layout.WidthInPages);

            // MXP LayoutZoomAndCenter
            XmlNode nodeLayoutZoomAndCenter = nodeLayoutDisplayConditions["LayoutZoomAndCenter", "http://www.teltatro.com/mxp"];
            // MXP LayoutZoomh
            XmlNode nodeLayoutZoom = nodeLayoutZoomAndCenter["LayoutZoom", "http://www.teltatro.com/mxp"];
            // LayoutZoom is stored as a percentage and divided by 100, keeping the current zoom's
            // unit; 150 becomes 1.5.
            _layout.Zoom = new Distance(XmlConvert.ToDouble(nodeLayoutZoom.InnerText) / 100, _layout.Zoom.Unit);

            // MXP Point
            XmlNode nodePoint = nodeLayoutZoomAndCenter["Point", "http://www.opengis.net/gml"];
            double x = 0;
            double y = 0;
            // LoadPoint is given ',' as the separator and fills x and y by reference. Both start
            // at 0.
            LoadPoint(',', nodePoint, ref x, ref y);
            _layout.Center = new DPoint(x, y);

            // MXP LayoutFeatureList
            XmlNode nodeFeatureList = nodeLayout["LayoutFeatureList", "http://www.teltatro.com/mxp"];
            // Features load after page size, zoom and center are set.
            LoadFeatures(nodeFeatureList);

            // Ports are synchronized only after every feature has been embedded.
            SynchronizeLayoutPorts(_layout.Ports);

            return _layoutControl;
        }
    }
}

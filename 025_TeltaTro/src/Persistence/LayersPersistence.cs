/*
 * Writes map layers into an XML map definition. The enumerator overload of Save creates a
 * layer-list element and calls the per-layer overload for each layer the enumerator yields. The
 * per-layer overload either imports a named resource's XML or builds an element according to the
 * layer's kind. Group layers call back into the enumerator overload for their direct children, so
 * nested groups become nested lists. Each layer written gets a fresh id registered in the shared
 * services dictionary, and data source references are looked up in that same dictionary by a
 * "_table_"-prefixed alias key, so table entries must already be there when layers are saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

namespace TeltaTro.Persistence
{
    internal class LayersPersistence : GenericPersistence
    {
        #region /* Fields */
        /// <summary>
        /// Shared persistence context: it supplies the id sequence and the dictionary that maps
        /// saved objects and table keys to ids. It is also handed to every ThemesPersistence and
        /// LabelLayerPersistence created below, so they all use one id sequence and one dictionary.
        /// </summary>
        private IMxpInternalPersistenceServices _services;
        #endregion /* Fields */

        #region /* Constructors */
        /// <summary>
        /// Initializes a new instance of the <see cref="LayersPersistence"/> class.
        /// </summary>
        /// <param name="services">The services.</param>
        public LayersPersistence(IMxpInternalPersistenceServices services) : base(services.Document)
        {
            _services = services;
        }
        #endregion /* Constructors */

        #region /* Methods */
        /// <summary>
        /// Writes the attributes common to every layer kind. The id is drawn from the shared
        /// sequence and recorded against the layer object before it is written, so other saved
        /// elements can later refer to this layer through the dictionary.
        /// </summary>
        private void SaveMapLayerSettings(XmlElement elLayer, IMapLayer layer)
        {
            string id = _services.GetNextID();
            _services.Dictionary.Add(layer, id);
            elLayer.SetAttribute("id", id);
            elLayer.SetAttribute(attrName, layer.Name);
            elLayer.SetAttribute(attrAlias, layer.Alias);
            string volatilityHint = null;
            // Maps the hint to the attribute text: Animate becomes "true", CacheIfPossible becomes
            // "false" and Normal becomes "unknown".
            switch (layer.VolatilityHint)
            {
                case LayerVolatilityHint.Animate:
                    volatilityHint = "true";
                    break;
                case LayerVolatilityHint.CacheIfPossible:
                    volatilityHint = "false";
                    break;
                case LayerVolatilityHint.Normal:
                    volatilityHint = "unknown";
                    break;
            }
            elLayer.SetAttribute(attrVolatile, volatilityHint);
            // The visibility constraint is written after the name, alias and volatile attributes,
            // onto the same element.
            SaveVisibilityConstraint(elLayer, layer);
        }

        /// <summary>
        /// Resolves a table's id through the key "_table_" plus its alias; for example, alias
        /// "Roads" is looked up as "_table_Roads". The dictionary holds layer objects and these
        /// string keys side by side, so the table's entry has to be present before any layer that
        /// references it is saved.
        /// </summary>
        private string tableAliasToID(string tableAlias)
        {
            return _services.Dictionary["_table_" + tableAlias];
        }

        /// <summary>
        /// Writes which group properties override child layers. When nothing is overridden, all
        /// three attributes are written explicitly as false. Otherwise only the set flags are
        /// written, as true, and the unset ones are left out; for example, Enabled | VolatilityHint
        /// yields visibility and volatility set to true, with no visible-range attribute.
        /// </summary>
        private void SetLayerGroupOverrides(XmlElement elLayerGroupOverrides,
            OverriddenLayerProperties prop)
        {
            if (prop == OverriddenLayerProperties.None)
            {
                SetAttribute(elLayerGroupOverrides, attrVisibility, false);
                SetAttribute(elLayerGroupOverrides, attrVisibleRange, false);
                SetAttribute(elLayerGroupOverrides, attrVolatility, false);
                return;
            }
            // Each flag is tested on its own by masking, so any combination of the three is
            // handled.
            if ((OverriddenLayerProperties.Enabled & prop) == OverriddenLayerProperties.Enabled)
                SetAttribute(elLayerGroupOverrides, attrVisibility, true);
            if ((OverriddenLayerProperties.VisibleRange & prop) == OverriddenLayerProperties.VisibleRange)
                SetAttribute(elLayerGroupOverrides, attrVisibleRange, true);
            if ((OverriddenLayerProperties.VolatilityHint & prop) == OverriddenLayerProperties.VolatilityHint)
                SetAttribute(elLayerGroupOverrides, attrVolatility, true);
        }

        /// <summary>
        /// Saves the specified el layer list.
        /// </summary>
        /// <param name="elLayerList">The el layer list.</param>
        /// <param name="layer">The layer.</param>
        internal void Save(XmlElement elLayerList, IMapLayer layer)
        {
            // A named-resource form is tried only when a resolver exists and the object is not in
            // the Serializing state; otherwise the layer is always written inline.
            INamedResourceResolver resolver = Session.Current.NamedResourceResolver;

            XmlNode layerNode = null;
            if (resolver != null && !Serializing)
                layerNode = this.GetResourceXml(NameResourcePreference.PreferNamedLayers, NamedResourceType.Layer, layer, null);

            if (layerNode != null)
            {
                // The node comes from another document, so it is deep-imported before it can be
                // appended to this list.
                layerNode = elLayerList.OwnerDocument.ImportNode(layerNode, true);
                elLayerList.AppendChild(layerNode);
                // An id is still generated and registered for the layer so references to it can be
                // resolved, although no id attribute is set on the imported node.
                string id = _services.GetNextID();
                _services.Dictionary.Add(layer, id);
            }
            else if (layer is FeatureLayer)
            {
                FeatureLayer fl = layer as FeatureLayer;
                XmlElement elFeatureLayer = CreateElement(tagFeatureLayer);
                // Feature layers carry the common attributes, an optional opacity, a data source
                // reference and optional style modifiers, in that order.
                SaveMapLayerSettings(elFeatureLayer, fl);

                //Opacity not supported for raster, WMS, grid or tile server layers
                if (fl.Type != LayerType.Raster &&
                    fl.Type != LayerType.Wms &&
                    fl.Type != LayerType.Grid &&
                    fl.Type != LayerType.TileServer)
                {
                    // The fourth argument, 1, is passed to the base helper as the default opacity.
                    SetAttribute(elFeatureLayer, attrOpacity, fl.Opacity, 1d);
                }

                elLayerList.AppendChild(elFeatureLayer);

                XmlElement elTableRef = CreateElement(tagDataSourceRef);
                // Refers to the layer's table by the id registered for its alias rather than by
                // embedding the table.
                elTableRef.SetAttribute(attrRef, tableAliasToID(fl.Table.Alias));
                elFeatureLayer.AppendChild(elTableRef);

                // The modifier list is appended first and filled in place by ThemesPersistence.
                XmlElement elSMList = CreateElement(tagFeatureStyleModifierList);
                elFeatureLayer.AppendChild(elSMList);
                ThemesPersistence themePersistence = new ThemesPersistence(_services);
                themePersistence.SaveFeatureStyleModifiers(elSMList, fl);
                // If no modifiers were written, the empty list element is removed so the output
                // carries no empty modifier block; both branches then end the method.
                if (elSMList.HasChildNodes)
                {
                    return;
                }
                else
                {
                    elFeatureLayer.RemoveChild(elSMList);
                }
            }
            else if (layer is GroupLayer)
            {
                GroupLayer gl = layer as GroupLayer;
                XmlElement elGroupLayer = CreateElement(tagLayerGroup);
                SaveMapLayerSettings(elGroupLayer, gl);
                elLayerList.AppendChild(elGroupLayer);

                // The overrides element always goes in before the children, so it precedes the
                // nested layer list.
                XmlElement elLayerGroupProps = CreateElement(tagLayerGroupOverrides);
                SetLayerGroupOverrides(elLayerGroupProps, gl.OverriddenLayerProperties);
                elGroupLayer.AppendChild(elLayerGroupProps);

                // DoNotRecurse yields only direct children; deeper levels are reached because each
                // child group calls Save again, producing a nested layer list for each group.
                Save(elGroupLayer, gl.GetMapLayerEnumerator(MapLayerEnumeratorOptions.DoNotRecurse));
            }
            else if (layer is LabelLayer)
            {
                XmlElement elLabelLayer = CreateElement(tagLabelLayer);
                LabelLayer ll = layer as LabelLayer;
                SaveMapLayerSettings(elLabelLayer, ll);

                LabelLayerPersistence labelLayerPersistence = new LabelLayerPersistence(_services);
                // LabelLayerPersistence fills the element completely before it is attached to the
                // list.
                labelLayerPersistence.Save(elLabelLayer, ll);

                elLayerList.AppendChild(elLabelLayer);
            }
            else if (layer is ObjectThemeLayer)
            {
                ObjectThemeLayer otl = layer as ObjectThemeLayer;
                XmlElement elObjectThemeLayer = CreateElement(tagObjectThemeLayer);
                SaveMapLayerSettings(elObjectThemeLayer, otl);

                XmlElement elTableRef = CreateElement(tagDataSourceRef);
                // An object theme layer references the table of its theme, not a table of its own.
                elTableRef.SetAttribute(attrRef, tableAliasToID(otl.Theme.Table.Alias));
                elObjectThemeLayer.AppendChild(elTableRef);

                ThemesPersistence themePersistence = new ThemesPersistence(_services);
                // SaveObjectTheme returns a finished element, which is appended as a child after
                // the data source reference.
                elObjectThemeLayer.AppendChild(themePersistence.SaveObjectTheme(otl.Theme));

                elLayerList.AppendChild(elObjectThemeLayer);
            }
            else if (layer is GraticuleLayer)
            {
                GraticuleLayer gl = layer as GraticuleLayer;
                XmlElement elGraticuleLayer = CreateElement(tagGraticuleLayer);
                // The name attribute is set here and then set again to the same value by
                // SaveMapLayerSettings.
                elGraticuleLayer.SetAttribute(attrName, gl.Name);
                SaveMapLayerSettings(elGraticuleLayer, gl);

                elLayerList.AppendChild(elGraticuleLayer);
                // Graticule details are written after the element is already in the list; the
                // element is the same node, so the order does not change the output.
                SaveGraticule(elGraticuleLayer, gl);
            }
        }

        /// <summary>
        /// Saves the specified element map definition.
        /// </summary>
        /// <param name="elMapDefinition">The el map definition.</param>
        /// <param name="mle">The mle.</param>
        internal void Save(XmlElement elMapDefinition, MapLayerEnumerator mle)
        {
            // Each call creates its own list element, so a group's children land in a list inside
            // the group element and top-level layers land in a list inside the map definition.
            XmlElement elLayerList = CreateElement(tagLayerList);
            elMapDefinition.AppendChild(elLayerList);

            // Layers are written in the order the enumerator returns them.
            while (mle.MoveNext())
            {
                Save(elLayerList, mle.Current);
            }
        }

        /// <summary>
        /// Writes graticule settings: the boolean flags, the extents as a GML envelope, then a
        /// major and a minor line section, each holding spacing, latitude and longitude labels and
        /// a line style.
        /// </summary>
        private void SaveGraticule(XmlElement elGraticule, GraticuleLayer gLayer)
        {
            elGraticule.SetAttribute(attGraticuleAutoSpacing, gLayer.AutomaticSpacing ? "true" : "false");
            elGraticule.SetAttribute(attLabelWithDisplayCsysUnit, gLayer.LabelWithDisplayCoordsysUnit ? "true" : "false");

            // save extents
            XmlElement elExtents = CreateElement(tagGraticuleExtents);
            GridExtents gridExtent = gLayer.GridExtent;
            // The rectangle is built from the grid extent in west, north, east, south order.
            TeltaTro.Geometry.DRect total = new TeltaTro.Geometry.DRect(gridExtent.west,
                                                                        gridExtent.north,
                                                                        gridExtent.east,
                                                                        gridExtent.south);

            // The extents are always tagged with this fixed coordinate system string, whatever the
            // layer's own coordinate system is.
            TeltaTro.Geometry.CoordSys csys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys("SRID:8260");
            TeltaTro.Geometry.Envelope env = new TeltaTro.Geometry.Envelope(csys, total);

            SaveEnvelope(elExtents, env);
            elGraticule.AppendChild(elExtents);

            // save major lines
            XmlElement elMajorGraticule = CreateElement(tagMajorGraticuleLine);
            // XmlConvert writes booleans as lowercase "true" or "false".
            elMajorGraticule.SetAttribute(attrVisible, System.Xml.XmlConvert.ToString(gLayer.DrawMajorLines));

            // save spacing
            XmlElement elSpacingMajor = CreateElement(tagGraticuleSpacing);

            XmlElement elMajorSpacingUnit = CreateElement(tagGraticuleSpacingUnit);
            string spacingUnit = "";
            // A spacing type matching none of the three constants leaves the unit empty, so the
            // unit element is written with no text.
            if (gLayer.MajorGridLineSpacingType == GraticuleLayer.LINE_SPACING_TYPE_METERS)
                spacingUnit = valMeters;
            else if (gLayer.MajorGridLineSpacingType == GraticuleLayer.LINE_SPACING_TYPE_FEET)
                spacingUnit = valFeet;
            else if (gLayer.MajorGridLineSpacingType == GraticuleLayer.LINE_SPACING_TYPE_DEGREES)
                spacingUnit = valDegrees;
            elMajorSpacingUnit.InnerText = spacingUnit;
            elSpacingMajor.AppendChild(elMajorSpacingUnit);

            XmlElement elMajorSpacingValue = CreateElement(tagGraticuleSpacingValue);
            // XmlConvert formats the number independently of the current culture, so 0.5 is always
            // written as "0.5" and never as "0,5".
            elMajorSpacingValue.InnerText = System.Xml.XmlConvert.ToString(gLayer.MajorGridLineSpacingValue);
            elSpacingMajor.AppendChild(elMajorSpacingValue);

            elMajorGraticule.AppendChild(elSpacingMajor);

            //labels
            XmlElement elMajorLatLabels = CreateElement(tagLatitudeLabels);
            elMajorLatLabels.SetAttribute(attrVisible, System.Xml.XmlConvert.ToString(gLayer.DrawMajorLabels));
            // SaveFontStyle can return null; a font element is appended only when one is returned.
            XmlElement elFont = SaveFontStyle(gLayer.MajorLineTextStyle.Font, elMajorLatLabels);
            if (elFont != null)
                elMajorLatLabels.AppendChild(elFont);

            XmlElement elLatVertAlign = CreateElement(tagVerticalAlignment);
            // Label alignment and position are not taken from the layer: vertical alignment is
            // always the default, and latitude labels are always placed outside on the left.
            elLatVertAlign.InnerText = valDefault;
            elMajorLatLabels.AppendChild(elLatVertAlign);

            XmlElement elLatitudePosition = CreateElement(tagLatitudeLocation);
            // outside for latitude, inside for longitude
            elLatitudePosition.InnerText = "leftOutside";
            elMajorLatLabels.AppendChild(elLatitudePosition);


            XmlElement elOffset = CreateElement(tagOffset);
            // The unit attribute is composed as prefix, colon, category, space, unit name.
            elOffset.SetAttribute(attrUOM, String.Format("{0}:{1} {2}", TELTATRO, catLength, valPixelUnit));
            XmlElement elDistanceTextFromLine = CreateElement(tagOffsetX);
            // text distance from line for latitudes
            elDistanceTextFromLine.InnerText = "1.0";
            elOffset.AppendChild(elDistanceTextFromLine);
            XmlElement elAdjustDecimalPrecision = CreateElement(tagOffsetY);
            elAdjustDecimalPrecision.InnerText = "1.0";
            elOffset.AppendChild(elAdjustDecimalPrecision);

            elMajorLatLabels.AppendChild(elOffset);

            elMajorGraticule.AppendChild(elMajorLatLabels);

            XmlElement elMajorLonLabels = CreateElement(tagLongitudeLabels);
            // Longitude labels reuse the latitude labels' visibility flag and font, and are always
            // placed inside at the bottom.
            elMajorLonLabels.SetAttribute(attrVisible, System.Xml.XmlConvert.ToString(gLayer.DrawMajorLabels));
            XmlElement elLon1Font = SaveFontStyle(gLayer.MajorLineTextStyle.Font, elMajorLonLabels);
            if (elLon1Font != null)
                elMajorLonLabels.AppendChild(elLon1Font);

            XmlElement elLonPosition = CreateElement(tagLongitudeLocation);
            // bottom inside for longitude and left outside for latitude
            elLonPosition.InnerText = valBottomInside;
            elMajorLonLabels.AppendChild(elLonPosition);

            XmlElement elLonHorzAlign = CreateElement(tagHorizontalAlignment);
            elLonHorzAlign.InnerText = valDefault;
            elMajorLonLabels.AppendChild(elLonHorzAlign);

            XmlElement elOffset2 = CreateElement(tagOffset);
            elOffset2.SetAttribute(attrUOM, String.Format("{0}:{1} {2}", TELTATRO, catLength, valPixelUnit));
            elDistanceTextFromLine = CreateElement(tagOffsetX);
            elDistanceTextFromLine.InnerText = "1.0";
            elOffset2.AppendChild(elDistanceTextFromLine);
            elAdjustDecimalPrecision = CreateElement(tagOffsetY);
            elAdjustDecimalPrecision.InnerText = "1.0";
            elOffset2.AppendChild(elAdjustDecimalPrecision);

            elMajorLonLabels.AppendChild(elOffset2);

            elMajorGraticule.AppendChild(elMajorLonLabels);

            //line style
            elMajorGraticule.AppendChild(SaveLineStyle(gLayer.MajorLineLineStyle, elMajorGraticule));

            // The major section is appended before the minor section, fixing their order in the
            // output.
            elGraticule.AppendChild(elMajorGraticule);


            //minor lines
            XmlElement elMinorGraticule = CreateElement(tagMinorGraticuleLine);
            elMinorGraticule.SetAttribute(attrVisible, System.Xml.XmlConvert.ToString(gLayer.DrawMinorLines));

            // spacing
            XmlElement elSpacingMinor = CreateElement(tagGraticuleSpacing);

            XmlElement elMinorSpacingUnit = CreateElement(tagGraticuleSpacingUnit);
            spacingUnit = "";
            if (gLayer.MinorGridLineSpacingType == GraticuleLayer.LINE_SPACING_TYPE_METERS)
                spacingUnit = valMeters;
            else if (gLayer.MinorGridLineSpacingType == GraticuleLayer.LINE_SPACING_TYPE_FEET)
                spacingUnit = valFeet;
            else if (gLayer.MinorGridLineSpacingType == GraticuleLayer.LINE_SPACING_TYPE_DEGREES)
                spacingUnit = valDegrees;
            elMinorSpacingUnit.InnerText = spacingUnit;
            elSpacingMinor.AppendChild(elMinorSpacingUnit);

            XmlElement elMinorSpacingValue = CreateElement(tagGraticuleSpacingValue);
            elMinorSpacingValue.InnerText = System.Xml.XmlConvert.ToString(gLayer.MinorGridLineSpacingValue);
            elSpacingMinor.AppendChild(elMinorSpacingValue);

            elMinorGraticule.AppendChild(elSpacingMinor);

            //labels
            XmlElement elMinorLatLabels = CreateElement(tagLatitudeLabels);
            elMinorLatLabels.SetAttribute(attrVisible, System.Xml.XmlConvert.ToString(gLayer.DrawMinorLabels));
            XmlElement elLatFont = SaveFontStyle(gLayer.MinorLineTextStyle.Font, elMinorLatLabels);
            if (elLatFont != null)
                elMinorLatLabels.AppendChild(elLatFont);

            XmlElement elMinorVertAlign = CreateElement(tagVerticalAlignment);
            elMinorVertAlign.InnerText = valDefault;
            elMinorLatLabels.AppendChild(elMinorVertAlign);

            XmlElement elMinorLatPosition = CreateElement(tagLatitudeLocation);
            elMinorLatPosition.InnerText = "leftOutside";
            elMinorLatLabels.AppendChild(elMinorLatPosition);

            XmlElement elMinorOffset = CreateElement(tagOffset);
            elMinorOffset.SetAttribute(attrUOM, String.Format("{0}:{1} {2}", TELTATRO, catLength, valPixelUnit));
            XmlElement elMinorDistanceTextFromLine = CreateElement(tagOffsetX);
            // text distance from line for latitudes
            elMinorDistanceTextFromLine.InnerText = "1.0";
            elMinorOffset.AppendChild(elMinorDistanceTextFromLine);
            XmlElement elMinorAdjustDecimalPrecision = CreateElement(tagOffsetY);
            elMinorAdjustDecimalPrecision.InnerText = "1.0";
            elMinorOffset.AppendChild(elMinorAdjustDecimalPrecision);
            elMinorLatLabels.AppendChild(elMinorOffset);

            elMinorGraticule.AppendChild(elMinorLatLabels);

            XmlElement elMinorLonLabels = CreateElement(tagLongitudeLabels);
            elMinorLonLabels.SetAttribute(attrVisible, System.Xml.XmlConvert.ToString(gLayer.DrawMinorLabels));
            XmlElement elMinorLon2Font = SaveFontStyle(gLayer.MinorLineTextStyle.Font, elMinorLonLabels);
            if (elMinorLon2Font != null)
                elMinorLonLabels.AppendChild(elMinorLon2Font);

            XmlElement elMinorLonPosition = CreateElement(tagLongitudeLocation);
            elMinorLonPosition.InnerText = valBottomInside;
            elMinorLonLabels.AppendChild(elMinorLonPosition);

            XmlElement elMinorLonHorzAlign = CreateElement(tagHorizontalAlignment);
            elMinorLonHorzAlign.InnerText = valDefault;
            elMinorLonLabels.AppendChild(elMinorLonHorzAlign);

            XmlElement elMinorOffset2 = CreateElement(tagOffset);
            elMinorOffset2.SetAttribute(attrUOM, String.Format("{0}:{1} {2}", TELTATRO, catLength, valPixelUnit));
            elMinorDistanceTextFromLine = CreateElement(tagOffsetX);
            elMinorDistanceTextFromLine.InnerText = "1.0";
            elMinorOffset2.AppendChild(elMinorDistanceTextFromLine);
            elMinorAdjustDecimalPrecision = CreateElement(tagOffsetY);
            elMinorAdjustDecimalPrecision.InnerText = "1.0";
            elMinorOffset2.AppendChild(elMinorAdjustDecimalPrecision);

            elMinorLonLabels.AppendChild(elMinorOffset2);

            elMinorGraticule.AppendChild(elMinorLonLabels);

            //line style
            elMinorGraticule.AppendChild(SaveLineStyle(gLayer.MinorLineLineStyle, elMinorGraticule));

            elGraticule.AppendChild(elMinorGraticule);
        }

        /// <summary>
        /// Writes the envelope through the GML writer into a memory stream, then parses that output
        /// back and merges it into the parent element's markup.
        /// </summary>
        private void SaveEnvelope(XmlElement elParent, TeltaTro.Geometry.Envelope envelope)
        {
            // save an xml string out, then read it in before appending it to the 
            // target element's inner xml.
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
            Gml3Writer.PublishEnvelope(writer, envelope);
            // Flushing is needed before rewinding; without it, buffered output may not yet have
            // reached the stream, and the reader would see incomplete XML.
            writer.Flush();
            stream.Position = 0;
            XmlReader reader = new XmlTextReader(stream);
            // Moves past any declaration or leading whitespace, so ReadOuterXml returns the
            // envelope element itself.
            reader.MoveToContent();
            // The setter replaces all of the parent's children with the parsed text, so the
            // existing markup is prepended to keep earlier content.
            elParent.InnerXml = elParent.InnerXml + reader.ReadOuterXml();
        }
        #endregion /* Methods */
    }
}

/*
 * Builds map layers from the layer-list part of a workspace XML document and places them in a
 * layer collection. Load walks the child nodes of a list, picks a loader by element local name and
 * namespace, and recurses into layer groups and into named layer references resolved through the
 * workspace loader. Most created layers are registered in the workspace loader's Dictionary under
 * their "id" attribute, and DataSourceRef lookups read table aliases from that same Dictionary, so
 * data sources must be loaded before layers. A running position counter, together with the
 * optional MapWorkSpaceLoader, decides whether each layer is added, inserted at StartPosition plus
 * the counter, or appended. When partial workspace loading is on, a failing node is recorded in
 * the workspace loader's invalid-id list and error details, and loading goes on with the next
 * node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Engine;

using Resources = TeltaTro.Engine.Session;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Shares the parsed document and the tag, attribute and namespace names with the other loaders
	/// through GenericLoader.
	/// </summary>
	internal class LayersLoader : GenericLoader
	{
		/// <summary>
		/// Source of tables for data source references; also passed on to the theme and label
		/// loaders.
		/// </summary>
		Catalog _catalog;
		/// <summary>
		/// Target map; needed by object theme loading and by the area-of-interest reset before each
		/// object theme layer.
		/// </summary>
		Mapping.Map _map;
        /// <summary>
        /// Shared workspace state: the id Dictionary, the invalid-id list, error details and the
        /// named resource resolver. Several paths dereference it without a null check, so only
        /// SchemaVersion tolerates its absence.
        /// </summary>
        private WorkSpaceLoader _wsLoader;

        /// <summary>
        /// Stores the collaborators only; nothing is read from the document until Load is called.
        /// </summary>
        internal LayersLoader(XmlDocument doc, Catalog catalog, Mapping.Map map, WorkSpaceLoader workSpaceLoader)
			: base(doc)
		{
			_catalog = catalog;
			_map = map;
            _wsLoader = workSpaceLoader;
		}

        /// <summary>
        /// Returns the schema version used by the GroupLayer loader
        /// </summary>
        internal override string SchemaVersion
        {
            // Uses the workspace loader's schema version so that nested loaders agree with the
            // enclosing workspace.
            get
            {
                // With no workspace loader a fixed schema name is returned instead.
                if(_wsLoader == null)
                    return "MXP_WorkSpace_1_5";

                return _wsLoader.SchemaVersion;
            }
        }

		/// <summary>
		/// Maps the optional Volatile attribute to a volatility hint, comparing the trimmed,
		/// lower-cased value. For example " TRUE " gives Animate, "false" gives CacheIfPossible,
		/// and a missing attribute or "unknown" gives Normal.
		/// </summary>
		private void SetLayerVolatile(Mapping.IMapLayer baseLayer, XmlAttribute Volatile)
		{
			if(Volatile == null)
			{
				baseLayer.VolatilityHint = Mapping.LayerVolatilityHint.Normal;
				return;
			}

			switch (Volatile.Value.ToLower().Trim())
			{
				case "true":
					baseLayer.VolatilityHint = Mapping.LayerVolatilityHint.Animate;
					return;
				case "false":
					baseLayer.VolatilityHint = Mapping.LayerVolatilityHint.CacheIfPossible;
					return;
				case "unknown":
					baseLayer.VolatilityHint = Mapping.LayerVolatilityHint.Normal;
					return;
				default:
					// Any other value stops loading of this layer with a localized message that
					// includes the raw attribute value.
					throw new ArgumentException(String.Format(Resources.Current.Resources.GetString("TeltaTro.Persistence.UnknowVolatileAttr"), Volatile.Value));
			}
		}


		/// <summary>
		/// nPos is passed by reference so the decrements below carry back into Load's counter,
		/// which adds one after this call returns. The net effect is that a skipped or replacing
		/// layer does not advance the position used for later insertions.
		/// </summary>
		private void LoadFeatureLayer(Mapping.LayersBase parent_lyrs, XmlNode nodeFeatureLayer, Mapping.MapWorkSpaceLoader mapWorkSpaceLoader, ref int nPos)
		{
			Mapping.FeatureLayer feature_layer = null;

			XmlNode nodeChild;
			nodeChild = nodeFeatureLayer[tagDataSourceRef, nsMXPString];
			if (nodeChild != null)
			{
				// The DataSourceRef "ref" value is a key in the shared Dictionary whose entry
				// holds the table alias; a non-string entry yields null.
				string tableAlias = _wsLoader.Dictionary[nodeChild.Attributes[attrRef].Value] as string;
                // check whether this WOR references to a table\tables which does not success loaded due to some reason
                if (Resources.Current.PartialWSLoadingEnabled && _wsLoader.m_listInValidIds.Contains(nodeChild.Attributes[attrRef].Value))
                {
                    // The referenced table failed to load, so this layer is marked invalid as well
                    // and skipped. The decrement cancels the increment Load makes after this call.
                    _wsLoader.updateInValidIDsList(nodeFeatureLayer);
                    nPos--;
                    return;
                }

                // The layer is built from the catalog table found by alias, using the node's name
                // and alias attributes.
                feature_layer = new TeltaTro.Mapping.FeatureLayer(
					_catalog.GetTable(tableAlias),
					nodeFeatureLayer.Attributes[attrName].Value,
					nodeFeatureLayer.Attributes[attrAlias].Value
					);
                // The hint is set before the layer joins the collection.
                SetLayerVolatile(feature_layer, nodeFeatureLayer.Attributes[attrVolatile]);
                // Store associated baselayer in dictionary using the id as key
                string id = nodeFeatureLayer.Attributes["id"].Value;
                // Registering under the node id lets later nodes refer to this layer.
                _wsLoader.Dictionary.Add(id, feature_layer);

				// An existing layer with the same alias is replaced. The counter is lowered by one
				// because the collection shrank before the insert below.
				if (parent_lyrs[feature_layer.Alias] != null)
				{
					parent_lyrs.Remove(feature_layer.Alias);
					nPos--;
				}
				// With a MapWorkSpaceLoader the layer goes either through Add (AutoPosition) or to
				// index StartPosition + nPos. For example StartPosition 2 and nPos 3 insert at
				// index 5. Without one it is appended.
				if(mapWorkSpaceLoader != null)
				{
					if(mapWorkSpaceLoader.AutoPosition)
						parent_lyrs.Add(feature_layer);
					else
						parent_lyrs.Insert(mapWorkSpaceLoader.StartPosition + nPos, feature_layer);
				}
				else
				{
					parent_lyrs.Append(feature_layer);
				}
			}

			// Style modifiers are loaded only when a layer was actually created.
			nodeChild = nodeFeatureLayer[tagFeatureStyleModifierList, nsMXPString];
            if(nodeChild != null && feature_layer!= null)
            {
                new ThemesLoader(_workSpaceDoc, _catalog, _wsLoader).LoadFeatureStyleModifiers(feature_layer, nodeChild);
            }

			// Without a Visibility node the layer is explicitly enabled.
			nodeChild = nodeFeatureLayer[tagVisibility, nsMXPString];
			if (nodeChild != null)
				LoadVisibilityConstraint(feature_layer, nodeChild);
			else
				feature_layer.Enabled = true;

            // Opacity is only serialized for layer types FeatureLayer, LabelLayer, Thematic
            if (feature_layer.Type != LayerType.Raster && feature_layer.Type != LayerType.Wms && feature_layer.Type != LayerType.Grid && feature_layer.Type != LayerType.TileServer)
            {
                // A missing or empty Opacity attribute leaves the layer's opacity as constructed.
                string opacityString = nodeFeatureLayer.Attributes[attrOpacity]?.Value;
                if (!string.IsNullOrEmpty(opacityString))
                {
                    double opacity = 1.0d;
                    // InvariantCulture makes "0.5" parse as one half whatever the current locale.
                    // Float plus AllowThousands also accepts exponent and group-separator forms.
                    double.TryParse(opacityString, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out opacity);
                    feature_layer.Opacity = opacity;
                }
            }
		}

		/// <summary>
		/// Graticule layers are always appended at the end. They ignore the positioning counter and
		/// loader and are not registered in the id Dictionary.
		/// </summary>
		private void LoadGraticuleLayer(Mapping.LayersBase lyrs, XmlNode nodeGraticuleLayer)
		{
			// Name and alias default to empty strings when the attributes are absent.
			string name = GetAttribute(nodeGraticuleLayer, attrName, "");
			Mapping.GraticuleLayer grat_layer;

			string alias = GetAttribute(nodeGraticuleLayer, attrAlias, "");
			grat_layer = new Mapping.GraticuleLayer(name, alias);
			lyrs.Append(grat_layer);

			// Only the exact lower-case text "true", after trimming, turns these flags on; "True"
			// reads as false.
			grat_layer.AutomaticSpacing = (GetAttribute(nodeGraticuleLayer, attGraticuleAutoSpacing, "false").Trim() == "true");
			grat_layer.LabelWithDisplayCoordsysUnit = (GetAttribute(nodeGraticuleLayer, attLabelWithDisplayCsysUnit, "false").Trim() == "true");

			// The extent comes from the GML Envelope nested inside the GraticuleExtents element,
			// and only its bounds are kept.
			GridExtents gridExtent = new GridExtents(
				GmlReader.ParseEnvelope(
				new XmlNodeReader(nodeGraticuleLayer[tagGraticuleExtents, nsMXPString][tagEnvelope, nsGMLString]), null).Bounds);
			grat_layer.GridExtent = gridExtent;

			// Major lines and its labels
			XmlNode nodeMajorGridLine = nodeGraticuleLayer[tagMajorGraticuleLine, nsMXPString];

			// A missing Visible attribute means major lines are not drawn.
			grat_layer.DrawMajorLines = GetAttribute(nodeMajorGridLine, attrVisible, false);

			// *** legacy: MajorGraticuleLineSpacingValue und -SpacingType were separated sibling tags and replaced with an inner tag called "GraticuleSpacing"
			XmlNode nodeMajorGridLineSpacing = nodeMajorGridLine[tagGraticuleSpacing, nsMXPString];
			
            // Filled from either the legacy layout or the GraticuleSpacing element below.
            double majorGridLineSpacingValue;
			// Legacy layout: the value sits in a "GraticuleLineSpacing" child and the unit is
			// always taken as degrees.
			if (nodeMajorGridLineSpacing == null)
			{
				NodeDouble(nodeMajorGridLine, "GraticuleLineSpacing", out majorGridLineSpacingValue);
				grat_layer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
			}
			else
			{
		        // Current layout: value and unit are read from the GraticuleSpacing element.
		        NodeDouble(nodeMajorGridLineSpacing, tagGraticuleSpacingValue, out majorGridLineSpacingValue);
		        // Meters, feet and degrees are recognized; any other unit text leaves
		        // MajorGridLineSpacingType unchanged.
		        if (NodeText(nodeMajorGridLineSpacing, tagGraticuleSpacingUnit) == valMeters)
					grat_layer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_METERS;
				else if (NodeText(nodeMajorGridLineSpacing, tagGraticuleSpacingUnit) == valFeet)
					grat_layer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET;
		        else if (NodeText(nodeMajorGridLineSpacing, tagGraticuleSpacingUnit) == valDegrees)
					grat_layer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
			}
			grat_layer.MajorGridLineSpacingValue = majorGridLineSpacingValue;

			// Major line labels are read from the LongitudeLabels child of the major line element.
			XmlNode nodeMajorLabels = nodeMajorGridLine[tagLongitudeLabels, nsMXPString];

            grat_layer.DrawMajorLabels = GetAttribute(nodeMajorLabels, attrVisible, false);

			// The font may be written inline or as a named style reference; the helper returns
			// whichever node applies.
			XmlNode nodeFontStyle = GetStyleOrNamedStyleNode(nodeMajorLabels, tagFontStyle, nsMXPString);
			// The loaded font is wrapped in a TextStyle below, since the layer now stores text
			// styles.
			TeltaTro.Styles.Font usFontIndex = LoadFontStyle(nodeFontStyle);

			// *** legacy: FontStyle was replced with TextStyle in 5.0
			grat_layer.MajorLineTextStyle = new TextStyle(usFontIndex);

			// The major line style may also be inline or a named style reference.
			XmlNode nodeMajorLine = GetStyleOrNamedStyleNode(nodeMajorGridLine, tagLineStyle, nsMXPString);

            grat_layer.MajorLineLineStyle = LoadLineStyle(nodeMajorLine);

			// Minor lines and its layers
			XmlNode nodeMinorGridLine = nodeGraticuleLayer[tagMinorGraticuleLine, nsMXPString];
			// Minor lines repeat the major-line steps against the MinorGraticuleLine element.
			grat_layer.DrawMinorLines = GetAttribute(nodeMinorGridLine, attrVisible, false);

			// *** legacy: MinorGraticuleLineSpacingValue und -SpacingType were separated sibling tags and replaced with an inner tag called "GraticuleSpacing"
			XmlNode nodeMinorGridLineSpacing = nodeMinorGridLine[tagGraticuleSpacing, nsMXPString];
			// Filled from either the legacy layout or the GraticuleSpacing element below, as for
			// major lines.
			double minorGridLineSpacingValue;
			if (nodeMinorGridLineSpacing == null)
			{
				// Legacy layout: a plain "GraticuleLineSpacing" child, assumed to be in degrees.
				NodeDouble(nodeMinorGridLine, "GraticuleLineSpacing", out minorGridLineSpacingValue);
				grat_layer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
			}
			else
			{
				// An unrecognized unit leaves MinorGridLineSpacingType as it was.
				NodeDouble(nodeMinorGridLineSpacing, tagGraticuleSpacingValue, out minorGridLineSpacingValue);
				if (NodeText(nodeMinorGridLineSpacing, tagGraticuleSpacingUnit) == valMeters)
					grat_layer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_METERS;
				else if (NodeText(nodeMinorGridLineSpacing, tagGraticuleSpacingUnit) == valFeet)
					grat_layer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET;
				else if (NodeText(nodeMinorGridLineSpacing, tagGraticuleSpacingUnit) == valDegrees)
					grat_layer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
			}
			// Set after the unit so that type and value come from the same spacing element.
			grat_layer.MinorGridLineSpacingValue = minorGridLineSpacingValue;

			// Minor labels also use the LongitudeLabels child name, but under the minor line
			// element.
			XmlNode nodeMinorLabels = nodeMinorGridLine[tagLongitudeLabels, nsMXPString];

            grat_layer.DrawMinorLabels = GetAttribute(nodeMinorLabels, attrVisible, false);

			XmlNode nodeMinorFontStyle = GetStyleOrNamedStyleNode(nodeMinorLabels, tagFontStyle, nsMXPString);
			// As for major labels, the font is wrapped in a TextStyle below.
			TeltaTro.Styles.Font usMinorFontIndex = LoadFontStyle(nodeMinorFontStyle);

            // *** legacy: FontStyle was replced with TextStyle in 5.0
            grat_layer.MinorLineTextStyle = new TextStyle(usMinorFontIndex);
	
			XmlNode nodeMinorLine = GetStyleOrNamedStyleNode(nodeMinorGridLine, tagLineStyle, nsMXPString);

            grat_layer.MinorLineLineStyle = LoadLineStyle(nodeMinorLine);

			// The visibility constraint is applied last, after the layer is already in the
			// collection.
			XmlNode nodeVisConstraint = nodeGraticuleLayer[tagVisibility, nsMXPString];
			if (nodeVisConstraint != null)
				LoadVisibilityConstraint(grat_layer, nodeVisConstraint);
		}

		/// <summary>
		/// nPos is taken by value here, so this method never changes Load's counter. The theme is
		/// built first, and the layer exists only if theme loading returns a theme.
		/// </summary>
		private void LoadObjectThemeLayer(Mapping.LayersBase lyrs, XmlNode nodeObjectThemeLayer, Mapping.MapWorkSpaceLoader mapWorkSpaceLoader, int nPos)
		{
			Mapping.ObjectThemeLayer object_layer = null;

			XmlNode nodeChild;
			nodeChild = nodeObjectThemeLayer[tagDataSourceRef, nsMXPString];
			Table tbl = null;
			if (nodeChild != null)
			{
				// The table alias is resolved through the id Dictionary, as for feature layers.
				string tableAlias = _wsLoader.Dictionary[nodeChild.Attributes[attrRef].Value] as string;
				tbl = _catalog.GetTable(tableAlias);
			}
            // We cannot have a look up the record in dictionary since
            //in layers node we does not know which layers are been created from LayerGroup or BaseMap
            if (Resources.Current.PartialWSLoadingEnabled && !tbl.IsMappable)
                throw new FeatureException(Resources.Current.Resources.GetString("TeltaTro.Mapping.FeatureLayer.NotMappable"), tbl, null);

            nodeChild = null;

			// The first theme element found wins, searched in the order PieTheme, BarTheme,
			// GradSymbolTheme.
			nodeChild = nodeObjectThemeLayer[tagPieTheme, nsMXPString]; // *** <PieTheme> node
			if (nodeChild == null)
				nodeChild = nodeObjectThemeLayer[tagBarTheme, nsMXPString]; // *** <BarTheme> node
			if (nodeChild == null)
				nodeChild = nodeObjectThemeLayer[tagGradSymbolTheme, nsMXPString]; // *** <GradSymbolTheme> node
			
			// A layer with none of the three theme elements cannot be built, and loading of this
			// node stops.
			if (nodeChild == null)
				throw new System.Exception(Resources.Current.Resources.GetString("TeltaTro.Persistence.NoThemeNodeFoundInObjThemeLayer"));
            ObjectTheme cur_theme = new ThemesLoader(_workSpaceDoc, _catalog, _wsLoader).LoadObjectTheme(nodeChild, _map, tbl);

			// A null theme means no layer is created or registered.
			if (cur_theme != null)
			{
				string alias = nodeObjectThemeLayer.Attributes[attrAlias].Value;
				object_layer = new Mapping.ObjectThemeLayer(
					nodeObjectThemeLayer.Attributes[attrName].Value,
					alias,
					cur_theme
					);
                SetLayerVolatile(object_layer, nodeObjectThemeLayer.Attributes[attrVolatile]);

                // Store associated baselayer in dictionary using the id as key
                string id = nodeObjectThemeLayer.Attributes["id"].Value;
                _wsLoader.Dictionary.Add(id, object_layer);
				// Placement follows the same Add, Insert or Append rule as feature layers.
				if(mapWorkSpaceLoader != null)
				{
					if(mapWorkSpaceLoader.AutoPosition)
						lyrs.Add(object_layer);
					else
						lyrs.Insert(mapWorkSpaceLoader.StartPosition + nPos, object_layer);
				}
				else
				{
					lyrs.Append(object_layer);
				}
			}

			// The visibility constraint is applied to object_layer whether or not it was created
			// above.
			nodeChild = nodeObjectThemeLayer[tagVisibility, nsMXPString];
			if (nodeChild != null)
				LoadVisibilityConstraint(object_layer, nodeChild);
		}

		/// <summary>
		/// Builds an object theme layer for the table whose alias is layerName, read straight from
		/// the catalog rather than through a DataSourceRef. It inserts at nPos exactly, with no
		/// StartPosition offset.
		/// </summary>
		internal void ImportObjectThemeLayer(Mapping.LayersBase lyrs, XmlNode nodeObjectThemeLayer, string layerName, int nPos)
		{
			// Create an objectThemeLayer
			Mapping.ObjectThemeLayer object_layer = null;

			// The catalog is queried by the caller-supplied name, so no Dictionary entry for a
			// data source is needed.
			Table tbl = _catalog.GetTable(layerName);

			XmlNode nodeChild = null;
			// Same theme element search order as LoadObjectThemeLayer.
			nodeChild = nodeObjectThemeLayer[tagPieTheme, nsMXPString]; // *** <PieTheme> node
			if (nodeChild == null)
				nodeChild = nodeObjectThemeLayer[tagBarTheme, nsMXPString]; // *** <BarTheme> node
			if (nodeChild == null)
				nodeChild = nodeObjectThemeLayer[tagGradSymbolTheme, nsMXPString]; // *** <GradSymbolTheme> node

			if (nodeChild == null)
				throw new System.Exception(Resources.Current.Resources.GetString("TeltaTro.Persistence.NoThemeNodeFoundInObjThemeLayer"));
            ObjectTheme cur_theme = new ThemesLoader(_workSpaceDoc, _catalog, _wsLoader).LoadObjectTheme(nodeChild, _map, tbl);

			if (cur_theme != null)
			{
				// ObjectThemeLayer always uses '_<theme_name>' as layer name when creating a ObjectTheme programmatically, so no need to pass it in
				object_layer = new Mapping.ObjectThemeLayer(
					cur_theme
					);
                // Name and alias attributes are not read; only the theme, volatility, id and
                // visibility come from the node.
                SetLayerVolatile(object_layer, nodeObjectThemeLayer.Attributes[attrVolatile]);
                // Store associated baselayer in dictionary using the id as key
                string id = nodeObjectThemeLayer.Attributes["id"].Value;
                _wsLoader.Dictionary.Add(id, object_layer);
				// Inserted at the given index, so callers choose the position directly.
				lyrs.Insert(nPos, object_layer);
			}

			nodeChild = nodeObjectThemeLayer[tagVisibility, nsMXPString];
			if (nodeChild != null)
				LoadVisibilityConstraint(object_layer, nodeChild);
		}

		/// <summary>
		/// Rebuilds the group's override flags from three boolean attributes, each defaulting to
		/// false. For example visibility="true" and volatility="true" give Enabled |
		/// VolatilityHint.
		/// </summary>
		private void LoadLayerGroupOverrides(Mapping.GroupLayer glayer, XmlNode nodeLayerGroupOverrides)
		{
			bool hasEnabledOverride = GetAttribute(nodeLayerGroupOverrides, attrVisibility, false);
			bool hasVisibilityOverride = GetAttribute(nodeLayerGroupOverrides, attrVisibleRange, false);
            bool hasVolatilityOverride = GetAttribute(nodeLayerGroupOverrides, attrVolatility, false);
			
            // Starting from None means flags already on the group do not survive a reload.
            glayer.OverriddenLayerProperties = OverriddenLayerProperties.None;
			if (hasEnabledOverride)
                glayer.OverriddenLayerProperties = glayer.OverriddenLayerProperties | OverriddenLayerProperties.Enabled;
			if (hasVisibilityOverride)
				glayer.OverriddenLayerProperties = glayer.OverriddenLayerProperties | OverriddenLayerProperties.VisibleRange;
            if (hasVolatilityOverride)
                glayer.OverriddenLayerProperties = glayer.OverriddenLayerProperties | OverriddenLayerProperties.VolatilityHint;
		}
		
		/// <summary>
		/// Starts the position counter at 0, so positioned inserts begin at StartPosition.
		/// </summary>
		internal void Load(Mapping.LayersBase lyrs, XmlNode nodeLayersList, Mapping.MapWorkSpaceLoader mapWorkSpaceLoader)
		{
			Load(lyrs, nodeLayersList, mapWorkSpaceLoader, 0);
		}

		/// <summary>
		/// pos is the position of the first child; each handled child then moves the counter by
		/// one.
		/// </summary>
		internal void Load(Mapping.LayersBase lyrs, XmlNode nodeLayersList, Mapping.MapWorkSpaceLoader mapWorkSpaceLoader, int pos)
		{
			// enumerate baselayers
			int nPos = pos;
#pragma warning disable 618
            // Every child that does not throw advances nPos, including elements that match no
            // branch. A node that throws does not advance it.
            foreach (XmlNode nodeBaseLayer in nodeLayersList.ChildNodes)
            {
                try
                {
                    if (tagFeatureLayer.Equals(nodeBaseLayer.LocalName) && nsMXPString.Equals(nodeBaseLayer.NamespaceURI))
                    {
                        LoadFeatureLayer(lyrs, nodeBaseLayer, mapWorkSpaceLoader, ref nPos);
                    }
                    else if (tagObjectThemeLayer.Equals(nodeBaseLayer.LocalName) && nsMXPString.Equals(nodeBaseLayer.NamespaceURI))
                    {
                        // The persisted area of interest is reset before each object theme layer
                        // is loaded.
                        _wsLoader.ResetPersistedAreaOfInterest(_map);
                        LoadObjectThemeLayer(lyrs, nodeBaseLayer, mapWorkSpaceLoader, nPos);
                    }
                    else if (tagGraticuleLayer.Equals(nodeBaseLayer.LocalName) && nsMXPString.Equals(nodeBaseLayer.NamespaceURI))
                    {
                        LoadGraticuleLayer(lyrs, nodeBaseLayer);
                    }
                    else if (tagLayerGroup.Equals(nodeBaseLayer.LocalName) && nsMXPString.Equals(nodeBaseLayer.NamespaceURI))
                    {
                        Mapping.GroupLayer oGroupLayer = null;
                        // Groups are inserted at StartPosition + nPos only under explicit
                        // positioning; otherwise, including with no loader, they are appended.
                        if (mapWorkSpaceLoader != null && !mapWorkSpaceLoader.AutoPosition)
                            oGroupLayer = lyrs.InsertGroup(mapWorkSpaceLoader.StartPosition + nPos, nodeBaseLayer.Attributes[attrName].Value, nodeBaseLayer.Attributes[attrAlias].Value);
                        else
                            oGroupLayer = lyrs.AppendGroup(nodeBaseLayer.Attributes[attrName].Value, nodeBaseLayer.Attributes[attrAlias].Value);

                        // Children are loaded with no MapWorkSpaceLoader, so they are appended to
                        // the group in document order.
                        Load(oGroupLayer, nodeBaseLayer[tagLayerList, nsMXPString], null);
                        // Volatility, id registration, visibility and overrides are applied after
                        // the group's children exist.
                        SetLayerVolatile(oGroupLayer, nodeBaseLayer.Attributes[attrVolatile]);
                        // Store associated baselayer in dictionary using the id as key
                        string id = nodeBaseLayer.Attributes["id"].Value;
                        _wsLoader.Dictionary.Add(id, oGroupLayer);

                        XmlNode nodeVisConstraint = nodeBaseLayer[tagVisibility, nsMXPString];
                        if (nodeVisConstraint != null)
                            LoadVisibilityConstraint(oGroupLayer, nodeVisConstraint);

                        XmlNode nodeLayerGroupOverrides = nodeBaseLayer[tagLayerGroupOverrides, nsMXPString];
                        if (nodeLayerGroupOverrides != null)
                            LoadLayerGroupOverrides(oGroupLayer, nodeLayerGroupOverrides);
                    }
                    else if (tagLabelLayer.Equals(nodeBaseLayer.LocalName) && nsMXPString.Equals(nodeBaseLayer.NamespaceURI))
                    {
                        // The label loader builds the layer, and placement below uses the same
                        // rule as feature layers.
                        TeltaTro.Mapping.LabelLayer label_layer = new LabelLayerLoader(_workSpaceDoc, _catalog, _wsLoader).Load(nodeBaseLayer);
                        SetLayerVolatile(label_layer, nodeBaseLayer.Attributes[attrVolatile]);
                        // Store associated baselayer in dictionary using the id as key
                        string id = nodeBaseLayer.Attributes["id"].Value;
                        _wsLoader.Dictionary.Add(id, label_layer);
                        if (mapWorkSpaceLoader != null)
                        {
                            if (mapWorkSpaceLoader.AutoPosition)
                                lyrs.Add(label_layer);
                            else
                                lyrs.Insert(mapWorkSpaceLoader.StartPosition + nPos, label_layer);
                        }
                        else
                        {
                            lyrs.Append(label_layer);
                        }
                    }
                    else if (tagNamedLayerRef.Equals(nodeBaseLayer.LocalName) && nsMXPString.Equals(nodeBaseLayer.NamespaceURI))
                    {
                        // The named reference is loaded at the current position. However many
                        // layers it yields, the outer counter advances only once for it.
                        ResolveNamedLayerResource(lyrs, mapWorkSpaceLoader, nodeBaseLayer, nPos);
                    }
                    nPos++;
                }
                catch (FeatureException feature_ex)
                {
                    if (TeltaTro.Engine.Session.Current.PartialWSLoadingEnabled)
                    {
                        _wsLoader.updateInValidIDsList(nodeBaseLayer);
                        _wsLoader.m_wsErrorDetails.Add(Tuple.Create(nodeBaseLayer.Attributes[attrName].Value, feature_ex.Message));
                    }
                    else
                        throw feature_ex;
                }
                catch (Exception ex)
                {
                    if (TeltaTro.Engine.Session.Current.PartialWSLoadingEnabled)
                    {
                        _wsLoader.updateInValidIDsList(nodeBaseLayer);
                        _wsLoader.m_wsErrorDetails.Add(Tuple.Create(nodeBaseLayer.Attributes[attrName].Value, ex.Message));
                    }
                    else
                        throw ex;
                }
            }
#pragma warning restore 618
        }

        /// <summary>
        /// Turns a named layer reference into real layers through the workspace loader's resolver,
        /// which receives the reference element's outer XML.
        /// </summary>
        internal void ResolveNamedLayerResource(TeltaTro.Mapping.LayersBase lyrs, TeltaTro.Mapping.MapWorkSpaceLoader mapWorkSpaceLoader, XmlNode nodeChild, int nPos)
        {
            XmlNode namedLayerNode = null;
            INamedResourceResolver namedResourceResolver = _wsLoader.NamedResourceResolverImpl;
            if (namedResourceResolver != null)
            {
                // Without a resolver namedLayerNode stays null, and the method ends in the
                // exception below.
                namedLayerNode = namedResourceResolver.ResolveResource(NamedResourceType.Layer, nodeChild.OuterXml);
            }

            if (namedLayerNode != null)
            {
                // Assign unique ids to all downloaded resources.
                ChangeNamedResourceId(_wsLoader.Dictionary, namedLayerNode, new Dictionary<string, string>());
                // Connections and data sources are loaded before the layers so that DataSourceRef
                // lookups in the nested Load find their table aliases.
                LoadConnectionSet(namedLayerNode, tagNamedLayer, _wsLoader._workspaceFileName);
                // Resolve the data soures.
                LoadDataSource(namedLayerNode, tagNamedLayer, _wsLoader);
                // The nested Load keeps its own counter starting at nPos, and the caller's counter
                // does not change.
                Load(lyrs, namedLayerNode, mapWorkSpaceLoader, nPos);
            }
            else
            {
                // An unresolved reference is reported with a localized message naming the
                // reference tag.
                throw new NotSupportedException(Resources.Current.Resources.GetString("TeltaTro.Persistence.TagNotResolved",new object[]{tagNamedLayerRef}  ));

            }
        }
	}
}

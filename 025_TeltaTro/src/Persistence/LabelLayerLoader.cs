/*
 * Reads a label layer from the workspace XML into a LabelLayer. Load builds the layer, and
 * LoadLabelSource turns each LabelSource element into a LabelSource that has default label
 * properties and an ordered list of modifiers. LoadLabelProperties is the shared parser for source
 * defaults, override themes and each selection condition; it records in LabelProperties.Attributes
 * a flag for every group it read. Ranged and individual-value themes are built or reconfigured
 * while their change events are suppressed, and a ThemesLoader then reads their bin settings. Each
 * theme with an id is registered in the workspace loader's Dictionary, and sources resolve their
 * table through that same Dictionary, so loading sources needs the workspace-loader constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;
using TeltaTro.Text;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// LabelLayerLoader manages the loading of LabelLayers from Mws.
    /// </summary>
    internal class LabelLayerLoader : GenericLoader
    {
        /// <summary>
        /// Catalog used to resolve a source's table alias and handed to each ThemesLoader.
        /// </summary>
        private Catalog _catalog;
        /// <summary>
        /// Workspace loader that supplies the schema version and the id Dictionary. It is null when
        /// the two-argument constructor is used: LoadLabelSource then cannot resolve tables, and
        /// theme ids are not registered.
        /// </summary>
        private WorkSpaceLoader _wsLoader;

        internal LabelLayerLoader(XmlDocument doc, Catalog catalog) : base(doc)
        {
            _catalog = catalog;
            _wsLoader = null;
        }

        internal LabelLayerLoader(XmlDocument doc, Catalog catalog, WorkSpaceLoader workSpaceLoader) : base(doc)
        {
            _catalog = catalog;
            _wsLoader = workSpaceLoader;
        }

        /// <summary>
        /// Follows the workspace loader's version when there is one, otherwise reports the fixed
        /// version string.
        /// </summary>
        internal override string SchemaVersion => _wsLoader == null ? "MXP_WorkSpace_1_5" : _wsLoader.SchemaVersion;

        /// <summary>
        /// Fills properties from one LabelProperties element. Each section below is optional and
        /// independent. A section runs only when its child element exists, sets the matching
        /// members and ORs the matching LabelAttribute flags into properties.Attributes, so callers
        /// can tell which settings the XML supplied. nodeProperties must not be null.
        /// </summary>
        private void LoadLabelProperties(XmlNode nodeProperties, LabelProperties properties)
        {
            // Resets the apply state before any section adds its flags.
            properties.SetApplyNone();

            //
            // Visibility
            //
            var nodeVisibility = nodeProperties[tagLabelVisibility, nsMXPString];
            if (nodeVisibility != null)
            {
                LoadVisibilityConstraint(properties.Visibility, nodeVisibility);
                // These three visibility flags are set whenever a Visibility element is present,
                // whatever attributes it carries.
                properties.Attributes |=
                    LabelAttribute.VisibilityEnabled | LabelAttribute.VisibilityRangeEnabled |
                    LabelAttribute.VisibilityRange;
                // Each optional attribute below adds its own flag only when the attribute exists,
                // so an absent attribute leaves that setting unapplied.
                if (nodeVisibility.Attributes[attrAllowOverlap] != null)
                {
                    properties.Visibility.AllowOverlap = GetAttribute(nodeVisibility, attrAllowOverlap, false);
                    properties.Attributes |= LabelAttribute.VisibilityAllowOverlap;
                }
                if (nodeVisibility.Attributes[attrAllowDuplicates] != null)
                {
                    // Only the value valAll yields true; valInterLayer, which is the default, or
                    // any other value yields false.
                    properties.Visibility.AllowDuplicates =
                        GetAttribute(nodeVisibility, attrAllowDuplicates, valInterLayer) == valAll;
                    properties.Attributes |= LabelAttribute.VisibilityAllowDuplicates;
                }
                if (nodeVisibility.Attributes[attrAllowOutOfView] != null)
                {
                    properties.Visibility.AllowOutOfView =
                        GetAttribute(nodeVisibility, attrAllowOutOfView, false);
                    properties.Attributes |= LabelAttribute.VisibilityAllowOutOfView;
                }
            }

            //
            // LabelText
            //
            XmlNode nodeLabelText = nodeProperties[tagLabelText, nsMXPString];
            if (nodeLabelText != null)
            {
                // Left, center and right each set the justification flag; the default "none" or
                // any other value sets nothing.
                var justification = GetAttribute(nodeLabelText, attrJustificationTextEffect, "none");
                if (justification == valLeft) properties.Attributes |= LabelAttribute.LayoutMultiLineJustification;
                else if (justification == valCenter) properties.Attributes |= LabelAttribute.LayoutMultiLineJustification;
                else if (justification == valRight) properties.Attributes |= LabelAttribute.LayoutMultiLineJustification;

                XmlNode nodeStyle = nodeLabelText[tagBaseLabelStyle, nsMXPString];
                if (nodeStyle != null)
                {
                    // The font may be an inline FontStyle or a named-style reference, resolved by
                    // GetStyleOrNamedStyleNode. The Style flag set here is the same one the
                    // TextBox and Callout sections set.
                    XmlNode nodeFont = GetStyleOrNamedStyleNode(nodeStyle, tagFontStyle, nsMXPString);
                    properties.Style.Font = LoadFontStyle(nodeFont);
                    properties.Attributes |= LabelAttribute.Style;
                }

                #region Caption

                XmlNode nodeCaption = nodeLabelText[tagStringTokenList, nsMXPString];
                if (nodeCaption != null)
                {
                    // Only the first StringToken in the list becomes the caption.
                    properties.Caption = LoadTeltaTroExpression(nodeCaption[tagStringToken, nsMXPString]);
                    properties.Attributes |= LabelAttribute.Caption;
                }

                #endregion

                #region Layout

                XmlNode nodeLayout = nodeLabelText[tagLabelCharacterLimit, nsMXPString];
                if (nodeLayout != null)
                {
                    // Spacing defaults to "1", which is single spacing. Values other than "1",
                    // "1.5" and "2" leave Spacing unchanged but still set the spacing flag.
                    var spacing = GetAttribute(nodeLayout, attrSpacing, "1");
                    if (spacing == "1") properties.Layout.MultiLine.Spacing = Spacing.Single;
                    else if (spacing == "1.5") properties.Layout.MultiLine.Spacing = Spacing.OnePointFive;
                    else if (spacing == "2") properties.Layout.MultiLine.Spacing = Spacing.Double;
                    properties.Attributes |= LabelAttribute.LayoutMultiLineSpacing;
                }

                #endregion
            }

            //
            // TextBox
            //
            XmlNode nodeLabelTextBox = nodeProperties[tagLabelTextBox, nsMXPString];
            if (nodeLabelTextBox != null)
            {
                // The text box is read as an area style. Only its interior colour is used, as the
                // font's back colour, and the text effect is switched to Box.
                var nodeStyle = GetStyleOrNamedStyleNode(nodeLabelTextBox, tagAreaStyle, nsMXPString);
                if (nodeStyle != null)
                {
                    var style = LoadAreaStyle(nodeStyle);
                    var font = properties.Style.Font;
                    // Only a SimpleInterior is supported; any other interior throws
                    // NotImplementedException with a localized message, which ends the whole load.
                    if (style.Interior is SimpleInterior)
                        font.BackColor = ((SimpleInterior)style.Interior).ForeColor;
                    else throw new NotImplementedException(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
                    font.TextEffect = TextEffect.Box;
                    properties.Attributes |= LabelAttribute.Style;
                }
            }

            //
            // Callout
            //
            XmlNode nodeCallout = nodeProperties[tagLabelCallout, nsMXPString];
            if (nodeCallout != null)
            {
                #region

                if (nodeCallout.Attributes[attrVisible] != null)
                {
                    // XmlConvert.ToBoolean accepts only "true", "false", "1" or "0" and throws
                    // FormatException for anything else.
                    properties.CalloutLine.Use = XmlConvert.ToBoolean(nodeCallout.Attributes[attrVisible].Value);
                    properties.Attributes |= LabelAttribute.CalloutLineUse;
                }
                if (nodeCallout.Attributes[attrLabelLineType] != null)
                {
                    var ll = GetAttribute(nodeCallout, attrLabelLineType, "");
                    // "none" maps to a simple line and the arrow value maps to Arrow; any other
                    // value keeps the current type but still sets the type flag.
                    if (ll == "none") properties.CalloutLine.Type = CalloutLineType.Simple;
                    else if (ll == valLabelLineTypeArrow) properties.CalloutLine.Type = CalloutLineType.Arrow;
                    properties.Attributes |= LabelAttribute.CalloutLineType;
                }
                XmlNode nodeLabelCallout = nodeCallout[tagCalloutTarget, nsMXPString];
                if (nodeLabelCallout != null)
                    properties.CalloutLine.Target = CreatePointGeometry(nodeLabelCallout);
                // This flag is set whenever a Callout element exists, whether or not a target
                // point was read.
                properties.Attributes |= LabelAttribute.CalloutLineTarget;
                XmlNode nodeStyle = GetStyleOrNamedStyleNode(nodeCallout, tagLineStyle, nsMXPString);
                if (nodeStyle != null)
                {
                    properties.Style.CalloutLine = LoadLineStyle(nodeStyle);
                    properties.Attributes |= LabelAttribute.Style;
                }

                #endregion
            }

            //
            // Reference Position
            //
            XmlNode nodeReferencePosition = nodeProperties[tagLabelReferencePosition, nsMXPString];
            if (nodeReferencePosition != null)
            {
                #region

                // The point is built from the ReferencePosition element itself.
                properties.ReferencePosition.Geometry = CreatePointGeometry(nodeReferencePosition);
                properties.Attributes |= LabelAttribute.ReferencePositionGeometry;
                // LineInterval is written only when NodeDouble returns true for the interval
                // child.
                if (NodeDouble(nodeReferencePosition, tagLineLabelPositionInterval,
                        out var lineLabelPositionInterval))
                {
                    properties.ReferencePosition.LineInterval = lineLabelPositionInterval;
                    properties.Attributes |= LabelAttribute.ReferencePositionLineInterval;
                }
                // A missing recalculate attribute defaults to out-of-view, so that mode and its
                // flag are applied; an unrecognized value sets neither.
                var recalc = GetAttribute(nodeReferencePosition, attrLabelRecalculate, valOutOfView);
                if (recalc == valOutOfView)
                {
                    properties.ReferencePosition.Recalculate = RecalculateReferencePosition.OutOfView;
                    properties.Attributes |= LabelAttribute.ReferencePositionRecalculate;
                }
                else if (recalc == valAlways)
                {
                    properties.ReferencePosition.Recalculate = RecalculateReferencePosition.Always;
                    properties.Attributes |= LabelAttribute.ReferencePositionRecalculate;
                }
                else if (recalc == valNever)
                {
                    properties.ReferencePosition.Recalculate = RecalculateReferencePosition.Never;
                    properties.Attributes |= LabelAttribute.ReferencePositionRecalculate;
                }

                #endregion
            }

            //
            // Layout
            //
            XmlNode nodeLabelLayout = nodeProperties[tagLabelLayout, nsMXPString];
            if (nodeLabelLayout != null)
            {
                // Alignment is reset to center-center whenever a Layout element exists, even with
                // no Alignment child, and the offset rule below sees that default.
                properties.Layout.Alignment =
                    Alignment.CenterCenter;
                XmlNode nodeAlignment = nodeLabelLayout[tagAlignment, nsMXPString];

                if (nodeAlignment != null)
                {
                    var ha = NodeText(nodeAlignment, tagHorizontalAlignment);
                    var va = NodeText(nodeAlignment, tagVerticalAlignment);
                    // Each axis is mirrored when mapped: horizontal left with vertical top becomes
                    // BottomRight, and right with bottom becomes TopLeft. A missing or
                    // unrecognized vertical value maps to the center row, and any horizontal value
                    // other than left or right maps to the center column.
                    if (ha == valLeft)
                    {
                        if (va == valTop) properties.Layout.Alignment = Alignment.BottomRight;
                        else if (va == valBottom) properties.Layout.Alignment = Alignment.TopRight;
                        else properties.Layout.Alignment = Alignment.CenterRight;
                    }
                    else if (ha == valRight)
                    {
                        if (va == valTop) properties.Layout.Alignment = Alignment.BottomLeft;
                        else if (va == valBottom) properties.Layout.Alignment = Alignment.TopLeft;
                        else properties.Layout.Alignment = Alignment.CenterLeft;
                    }
                    else
                    {
                        if (va == valTop) properties.Layout.Alignment = Alignment.BottomCenter;
                        else if (va == valBottom) properties.Layout.Alignment = Alignment.TopCenter;
                        else properties.Layout.Alignment = Alignment.CenterCenter;
                    }
                    properties.Attributes |= LabelAttribute.LayoutAlignment;
                }
                XmlNode offset = nodeLabelLayout[tagOffset, nsMXPString];
                if (offset != null)
                {
                    NodeDouble(offset, tagOffsetX, out var offsetX);
                    NodeDouble(offset, tagOffsetY, out var offsetY);
                    // Only one offset is kept. For TopCenter or BottomCenter it is the vertical
                    // distance, otherwise the horizontal one, taken as an absolute value and
                    // truncated to int; for example, offsetX -3.7 with CenterRight gives 3.
                    if ((properties.Layout.Alignment == Alignment.TopCenter) ||
                        (properties.Layout.Alignment == Alignment.BottomCenter))
                        properties.Layout.Offset = (int)Math.Abs(offsetY);
                    else
                        properties.Layout.Offset = (int)Math.Abs(offsetX);
                    properties.Attributes |= LabelAttribute.LayoutOffset;
                }
                // An explicit angle takes precedence over relative orientation and turns it off;
                // both paths set the same LayoutRelativeOrientation flag.
                if (nodeLabelLayout[tagLabelAngle, nsMXPString] != null)
                {
                    NodeDouble(nodeLabelLayout, tagLabelAngle, out var angle);
                    properties.Layout.Angle = angle;
                    properties.Attributes |= LabelAttribute.LayoutRelativeOrientation;
                    properties.Layout.UseRelativeOrientation = false;
                }
                else
                {
                    XmlNode nodeLabelOrient = nodeLabelLayout[tagLabelRelativeOrientation, nsMXPString];
                    if (nodeLabelOrient != null)
                    {
                        // Values other than parallel or follow-path leave RelativeOrientation
                        // unchanged but still enable relative orientation.
                        var ro = nodeLabelOrient.InnerText;
                        if (ro == valParallel) properties.Layout.RelativeOrientation = RelativeOrientation.Parallel;
                        else if (ro == valFollowPath)
                            properties.Layout.RelativeOrientation = RelativeOrientation.FollowPath;
                        properties.Attributes |= LabelAttribute.LayoutRelativeOrientation;
                        properties.Layout.UseRelativeOrientation = true;
                    }
                }
            }

            //
            // Node BaseSize
            //
            XmlNode nodeBaseSize = nodeProperties[tagLabelBaseSize, nsMXPString];
            if (nodeBaseSize != null)
            {
                // UseScale defaults to false when the attribute is missing. Scale is overwritten
                // only when a MapScale value is read, and the BaseSize flag is set either way.
                properties.BaseSize.UseScale = GetAttribute(nodeBaseSize, attrUseScale, false);
                if (NodeDouble(nodeBaseSize, tagMapScale, out var scale))
                    properties.BaseSize.Scale = scale;
                properties.Attributes |= LabelAttribute.BaseSize;
            }

            //
            // Node BasePriority
            //
            XmlNode nodeBasePriority = nodeProperties[tagLabelPriority, nsMXPString];
            if (nodeBasePriority != null)
            {
                XmlNode nodeMajor = nodeBasePriority[tagMajorPriority, nsMXPString];
                if (nodeMajor != null)
                {
                    var major = LoadTeltaTroExpression(nodeMajor);
                    // A null or empty expression keeps the existing Major priority, yet the flag
                    // is still set.
                    if ((major != null) && (major != "")) properties.Priority.Major = major;
                    properties.Attributes |= LabelAttribute.PriorityMajor;
                }
                XmlNode nodeMinor = nodeBasePriority[tagMinorPriority, nsMXPString];
                if (nodeMinor != null)
                {
                    var minor = LoadTeltaTroExpression(nodeMinor);
                    // Same rule as Major: an empty expression keeps the current Minor value.
                    if ((minor != null) && (minor != "")) properties.Priority.Minor = minor;
                    properties.Attributes |= LabelAttribute.PriorityMinor;
                }
            }
        }


        /// <summary>
        /// Applies the settings shared by every theme type: visibility, the alias and the optional
        /// name. With no Visibility element the modifier is simply enabled. The alias attribute is
        /// required; if it is missing, reading its Value throws NullReferenceException.
        /// </summary>
        private void LoadLabelThemeSettings(XmlNode nodeTheme, LabelModifier modifier)
        {
            //
            // Node ThemeVisibility
            //
            var nodeVisibility = nodeTheme[tagVisibility, nsMXPString];
            if (nodeVisibility != null)
                LoadVisibilityConstraint(modifier, nodeVisibility);
            else
                modifier.Enabled = true;

            modifier.Alias = nodeTheme.Attributes[attrAlias].Value;
            var name = nodeTheme.Attributes[attrName];
            if (name != null) modifier.Name = name.Value;
        }

        /// <summary>
        /// An override theme carries a full LabelProperties element, which must be present. Its
        /// properties are parsed first, then the shared theme settings are applied.
        /// </summary>
        private LabelModifier LoadOverrideLabelTheme(XmlNode nodeTheme)
        {
            var modifier = new OverrideLabelModifier();
            LoadLabelProperties(nodeTheme[tagLabelProperties, nsMXPString], modifier.Properties);
            LoadLabelThemeSettings(nodeTheme, modifier);
            return modifier;
        }

        /// <summary>
        /// Convenience overload that always builds a new theme.
        /// </summary>
        internal RangedLabelTheme LoadRangedLabelTheme(XmlNode nodeTheme, Table table)
        {
            return LoadRangedLabelTheme(nodeTheme, table, null);
        }

        /// <summary>
        /// Builds a ranged label theme with custom ranges and one bin per range element. When
        /// themeApply is given, that theme is reconfigured and returned instead of a new one.
        /// </summary>
        internal RangedLabelTheme LoadRangedLabelTheme(XmlNode nodeTheme, Table table, RangedLabelTheme themeApply)
        {
            XmlElement nodeLabelDefs = nodeTheme[tagLabelRangeThemeBinSet];

            // The bin count is the number of child nodes minus a trailing AllOthers element; for
            // example, four ranges plus AllOthers give 5 - 1 = 4 bins.
            var binCount = nodeLabelDefs.ChildNodes.Count;
            var nodeLast = nodeLabelDefs.LastChild;
            if ((nodeLast.LocalName == tagAllOthersLabelProperties) && (nodeLast.NamespaceURI == nsMXPString))
                binCount -= 1;

            var hasRowid = false;
            double maxRowid = 0;
            // The expression loader fills hasRowid and maxRowid, which are passed on unchanged to
            // LoadRangedThemeSettings.
            var expression = LoadTeltaTroExpression(nodeTheme[tagRangeValueExpression], ref hasRowid, ref maxRowid);

            var alias = nodeTheme.Attributes[attrAlias].Value;

            RangedLabelTheme theme = themeApply;

            // If themeApply provided then just configure it, else create a new theme
            if (theme == null)
            {
                theme = new RangedLabelTheme(table, expression, alias, binCount, DistributionMethod.CustomRanges);
                // Change events stay suppressed until every setting is loaded and are turned back
                // on just before returning.
                theme.SuppressThemeChangedEvents = true;
            }
            else
            {
                theme.SuppressThemeChangedEvents = true;
                theme.Expression = expression;
                theme.Distribution = DistributionMethod.CustomRanges;
                // A reused theme gets the new bin count before RecomputeBins, so its bins match
                // the range elements read below.
                theme.Bins.Count = binCount;
                theme.RecomputeBins();
            }

            LoadLabelThemeSettings(nodeTheme, theme);
            // A separate ThemesLoader over the same document, catalog and workspace loader reads
            // the ranges and their label settings into the bins.
            ThemesLoader loader = new ThemesLoader(_workSpaceDoc, _catalog, _wsLoader);
            loader.LoadRangedThemeSettings(nodeTheme, theme, true, hasRowid, maxRowid);
            // Themes with an id attribute are registered in the workspace loader's Dictionary;
            // without a workspace loader nothing is registered.
            if (_wsLoader != null)
            {
                if (nodeTheme.Attributes["id"] != null)
                {
                    var identifier = nodeTheme.Attributes["id"].Value;
                    _wsLoader.Dictionary.Add(identifier, theme);
                }
            }
            theme.SuppressThemeChangedEvents = false;
            return theme;
        }

        internal IndividualValueLabelTheme LoadIndividualValueLabelTheme(XmlNode nodeTheme, Table table)
        {
            // Builds a new theme and recomputes its record counts.
            return LoadIndividualValueLabelTheme(nodeTheme, table, null, true);
        }

        /// <summary>
        /// Works like the ranged loader but without a distribution method. When themeApply is given
        /// it is reconfigured instead of a new theme being created, and a false
        /// bRecomputeRecordCount skips RecomputeRecordCounts.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal IndividualValueLabelTheme LoadIndividualValueLabelTheme(XmlNode nodeTheme, Table table,
            IndividualValueLabelTheme themeApply, bool bRecomputeRecordCount)
        {
            var hasRowid = false;
            double maxRowid = 0;
            // Get the theme expression
            bool bOtherValueFound = false;
            // Besides the row id values, this overload reports through bOtherValueFound a flag
            // that is later used to turn off empty strings in the theme.
            var expression = LoadTeltaTroExpression(nodeTheme[tagIndividualValueExpression], ref hasRowid, ref maxRowid,
                ref bOtherValueFound);
            var alias = nodeTheme.Attributes[attrAlias].Value;

            // Create a theme object


            var nodeLabelDefs = nodeTheme[tagLabelIndividualValueBinSet];
            // Same bin count rule as the ranged theme: a trailing AllOthers element is not
            // counted.
            var binCount = nodeLabelDefs.ChildNodes.Count;

            var nodeLast = nodeLabelDefs.LastChild;
            if ((nodeLast.LocalName == tagAllOthersLabelProperties) && (nodeLast.NamespaceURI == nsMXPString))
                binCount -= 1;

            IndividualValueLabelTheme theme = themeApply;
            if (theme == null)
            {
                theme = new IndividualValueLabelTheme(table, expression, alias, binCount);
                theme.SuppressThemeChangedEvents = true;
            }
            else
            {
                theme.SuppressThemeChangedEvents = true;
                theme.Expression = expression;
                theme.Bins.Count = binCount;
                theme.RecomputeBins();
            }

            var loader = new ThemesLoader(_workSpaceDoc, _catalog, _wsLoader);

            // Legend updates are held off and UserDefinedValues is on while the ThemesLoader
            // writes the bin values. Both are restored afterwards, and record counts are
            // recomputed only when requested.
            theme.UpdateInternalLegend = false;
            theme.UserDefinedValues = true;
            // Apply theme features that cannot be applied to the default bins
            loader.LoadIndividualValueThemeSettings(nodeTheme, theme, true, hasRowid, maxRowid);

            theme.UserDefinedValues = false;
            if (bRecomputeRecordCount)
                theme.RecomputeRecordCounts();
            theme.UpdateInternalLegend = true;


            // Unlike the ranged loader, the shared theme settings are applied after the bin
            // settings.
            LoadLabelThemeSettings(nodeTheme, theme);
            if (_wsLoader != null)
            {
                if (nodeTheme.Attributes["id"] != null)
                {
                    var identifier = nodeTheme.Attributes["id"].Value;
                    _wsLoader.Dictionary.Add(identifier, theme);
                }
            }
            // AllowEmptyString is only ever turned off here, never on.
            if (bOtherValueFound)
                theme.AllowEmptyString = false;
            theme.SuppressThemeChangedEvents = false;
            return theme;
        }

        /// <summary>
        /// Builds one LabelProperties per LabelSelectionCondition, keyed by the text of its
        /// StringFilter/StringValue, so each listed key gets its own label settings.
        /// </summary>
        private LabelModifier LoadLabelSelectionTheme(XmlNode nodeTheme, Table table)
        {
            var nodeList = nodeTheme.SelectNodes(
                "mxp:LabelSelectionConditionList/mxp:LabelSelectionCondition", _nsManager);

            var modifier = new SelectionLabelModifier();
            foreach (XmlNode node in nodeList)
            {
                var key = new Key(node.SelectSingleNode("mxp:StringFilter/mxp:StringValue", _nsManager).InnerText);
                var properties = new LabelProperties();
                LoadLabelProperties(node[tagLabelProperties, nsMXPString], properties);
                modifier.Properties.Add(key, properties);
            }

            LabelModifier m = modifier;
            LoadLabelThemeSettings(nodeTheme, m);
            return m;
        }

        internal LabelSource LoadLabelSource(XmlNode nodeSource)
        {
            XmlNode nodeRelation = nodeSource[tagDataSourceRef, nsMXPString];

            // The DataSourceRef attribute holds an id registered earlier in the workspace loader's
            // Dictionary, whose value is the table alias. This needs a workspace loader from the
            // three-argument constructor.
            var tableAlias = _wsLoader.Dictionary[nodeRelation.Attributes[attrRef].Value] as string;
            var table = _catalog.GetTable(tableAlias);

            var datasource = new LabelSource(table);

            // Without a MaxLabels attribute the limit is int.MaxValue.
            datasource.Maximum = GetAttribute(nodeSource, attrMaxLabels, int.MaxValue);
            var name = nodeSource.Attributes[attrName];
            if (name != null) datasource.Name = name.Value;
            var alias = nodeSource.Attributes[attrAlias];
            if (alias != null) datasource.Alias = alias.Value;

            //
            // Node LabelVisibility
            // 
            var nodeVisibility = nodeSource[tagVisibility, nsMXPString];
            // With no Visibility element the source is simply enabled.
            if (nodeVisibility != null)
                LoadVisibilityConstraint(datasource, nodeVisibility);
            else
                datasource.Enabled = true;

            XmlNode nodeBaseLabelProps = nodeSource[tagBaseLabelProperties, nsMXPString];
            // BaseLabelProperties and its LabelProperties child are both required. After parsing,
            // Attributes is set to All, so the defaults count as fully applied whichever sections
            // were present.
            LoadLabelProperties(nodeBaseLabelProps[tagLabelProperties, nsMXPString],
                datasource.DefaultLabelProperties);
            datasource.DefaultLabelProperties.Attributes = LabelAttribute.All;

            XmlNode nodeThemeList = nodeSource[tagLabelThemeList, nsMXPString];
            if (nodeThemeList != null)
            {
                // Themes are appended in document order; child nodes with any other name or
                // namespace are skipped.
                foreach (XmlNode node in nodeThemeList.ChildNodes)
                {
                    LabelModifier modifier = null;
                    if ((tagLabelOverrideTheme.Equals(node.LocalName)) && (nsMXPString.Equals(node.NamespaceURI)))
                        modifier = LoadOverrideLabelTheme(node);
                    else if ((tagLabelRangeTheme.Equals(node.LocalName)) && (nsMXPString.Equals(node.NamespaceURI)))
                        modifier = LoadRangedLabelTheme(node, table);
                    else if ((tagLabelIndividualValueTheme.Equals(node.LocalName)) &&
                             (nsMXPString.Equals(node.NamespaceURI)))
                        modifier = LoadIndividualValueLabelTheme(node, table);
                    else if ((tagLabelSelectionTheme.Equals(node.LocalName)) && (nsMXPString.Equals(node.NamespaceURI)))
                        modifier = LoadLabelSelectionTheme(node, table);
                    if (modifier != null) datasource.Modifiers.Append(modifier);
                }
            }
            return datasource;
        }

        ///<summary>
        ///Loads a LabelLayer from the workspace.
        ///</summary>
        internal LabelLayer Load(XmlNode nodeLabelLayer)
        {
            //-------------------------------------------------
            // Load child nodes
            //-------------------------------------------------

            //
            // Node Name
            //
            var alias = nodeLabelLayer.Attributes[attrAlias].Value;
            // The alias and name attributes are both required.
            var layer = new LabelLayer(nodeLabelLayer.Attributes[attrName].Value, alias);

            var NodeVisibility = nodeLabelLayer[tagVisibility, nsMXPString];
            // Unlike sources and themes, the layer is left as constructed when there is no
            // Visibility element.
            if (NodeVisibility != null) LoadVisibilityConstraint(layer, NodeVisibility);

            // Each LabelSource element becomes one source, appended in document order.
            foreach (XmlNode nodeSource in nodeLabelLayer.SelectNodes("mxp:LabelSourceList/mxp:LabelSource",
                         _nsManager)) layer.Sources.Append(LoadLabelSource(nodeSource));
            return layer;
        }
    }
}

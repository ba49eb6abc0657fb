/*
 * Reads thematic styling elements from an XML workspace document and builds or updates the
 * matching theme objects: ranged, individual-value, dot-density, graduated-symbol, pie and bar
 * themes, plus feature style overrides. LoadFeatureStyleModifiers walks a layer's modifier
 * elements, picks a loader by element name and appends each result to the layer, while
 * LoadObjectTheme does the same choosing for object themes. Each theme load either builds a new
 * theme or, when an existing one is passed in, resets its expression and bin count and fills it in
 * place. It then reads the base style, per-bin values and styles, the all-others bin and legend
 * row overrides through shared helpers. Ranged, individual-value, dot-density and object themes
 * that carry an id attribute are registered with the workspace loader when one was supplied.
 */
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;
using System;
using System.Xml;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Loads thematic styling of layers from a workspace document.
	/// </summary>
	internal class ThemesLoader : GenericLoader
	{
		/// <summary>
		/// Catalog handed in by the caller; both constructors store it and the shown methods do not
		/// read it.
		/// </summary>
		TeltaTro.Data.Catalog _catalog;
		/// <summary>
		/// Optional workspace loader. When it is set, loaded themes are registered in its
		/// Dictionary by id, and its SchemaVersion is reported. When it is null, both steps are
		/// skipped.
		/// </summary>
		WorkSpaceLoader _wsLoader;
		/// <summary>
		/// Used when loading as part of a full workspace, so that theme ids can be registered with
		/// the workspace loader.
		/// </summary>
		internal ThemesLoader(System.Xml.XmlDocument doc, TeltaTro.Data.Catalog catalog, WorkSpaceLoader workSpaceLoader) : base(doc)
		{
			_catalog = catalog;
			_wsLoader = workSpaceLoader;
		}
		/// <summary>
		/// Standalone form with no workspace loader, so theme registration is skipped and
		/// SchemaVersion falls back to the fixed default.
		/// </summary>
		internal ThemesLoader(System.Xml.XmlDocument doc, TeltaTro.Data.Catalog catalog) : base(doc)
		{
			_catalog = catalog;
			_wsLoader = null;
		}
		/// <summary>
		/// Falls back to a fixed schema version string when no workspace loader exists, otherwise
		/// defers to the workspace loader's version.
		/// </summary>
		internal override string SchemaVersion { get { return _wsLoader == null ? "MXP_WorkSpace_1_5" : _wsLoader.SchemaVersion; } }

		#region internal helper functions

		/// <summary>
		/// Returns the style element under a bin or base-style node. For label themes it looks for
		/// a font style and then a named style reference. For other themes it delegates to
		/// FindCompositeStyleNode. A null parent yields null.
		/// </summary>
		private XmlNode FindStyleNode(XmlNode nodeParent, bool bLabelTheme)
		{
			XmlNode nodeStyle = null;
			if (nodeParent != null)
			{
				if (bLabelTheme)
				{
					// The inline FontStyle is tried first, so if both forms are present the inline
					// one wins over NamedStyleRef.
					nodeStyle = nodeParent.SelectSingleNode("mxp:LabelProperties/mxp:LabelText/mxp:BaseLabelStyle/mxp:FontStyle", _nsManager);
					if (nodeStyle == null)
						nodeStyle = nodeParent.SelectSingleNode("mxp:LabelProperties/mxp:LabelText/mxp:BaseLabelStyle/mxp:NamedStyleRef", _nsManager);
				}
				else
					nodeStyle = FindCompositeStyleNode(nodeParent);
			}
			return nodeStyle;
		}

		/// <summary>
		/// Gets the CalloutLineStyle from a theme, text style node.
		/// </summary>
		/// <param name="nodeParent">Xml node of the parent node (should either be ThemeBin or AllOthersLabelProperties</param>
		/// <returns>CalloutLine node</returns>
		private XmlNode FindCalloutLineStyleNode(XmlNode nodeParent)
		{
			XmlNode nodeStyle = null;
			if (nodeParent != null)
			{
				// Same search order as for fonts: an inline callout LineStyle first, then a
				// NamedStyleRef in its place; null when neither exists or the parent is null.
				nodeStyle = nodeParent.SelectSingleNode("mxp:LabelProperties/mxp:LabelCallout/mxp:LineStyle", _nsManager);
				if (nodeStyle == null)
					nodeStyle = nodeParent.SelectSingleNode("mxp:LabelProperties/mxp:LabelCallout/mxp:NamedStyleRef", _nsManager);
			}
			return nodeStyle;
		}

		/// <summary>
		/// LoadModifierThemeBaseStyleSettings
		/// </summary>
		private void LoadModifierThemeBaseStyleSettings(XmlNode nodeTheme, IModifierTheme theme, bool bLabelTheme)
		{
			XmlNode nodeBaseStyle = null;
			// Four possible element names, chosen by theme kind (ranged or individual-value) and
			// by whether it is a label theme. When the chosen element is absent, the whole method
			// leaves the theme unchanged.
			if (bLabelTheme)
				nodeBaseStyle = nodeTheme[theme is IRangedTheme ? tagRangeLabelThemeBaseStyle : tagIndividualValueBaseLabelProperties, nsMXPString];
			else
				nodeBaseStyle = nodeTheme[theme is IRangedTheme ? tagRangeThemeBaseStyle : tagIndividualValueBaseStyle, nsMXPString];
			if (nodeBaseStyle != null)
			{
				// Base style info: apply option
				string strBaseStyleApplyOption = GetAttribute(nodeBaseStyle, attrApplyStylePart, "");
				// An empty or unrecognised apply option leaves ApplyStylePart at whatever value
				// the theme already had.
				if (strBaseStyleApplyOption == "color")
					theme.ApplyStylePart = StylePart.Color;
				else if (strBaseStyleApplyOption == "size")
					theme.ApplyStylePart = StylePart.Size;
				else if (strBaseStyleApplyOption == valAll)
					theme.ApplyStylePart = StylePart.All;

				// Base style info: composite (area+line for thematic, line for range/ivt, font for label)
				XmlNode nodeCompStyle = FindStyleNode(nodeBaseStyle, bLabelTheme);
				// Label themes replace only the font inside the model style's text style, while
				// other themes replace the whole model style.
				if (nodeCompStyle != null)
				{
					if (bLabelTheme)
						theme.ModelStyle.TextStyle.Font = LoadFontStyle(nodeCompStyle);
					else
						theme.ModelStyle = LoadCompositeStyle(nodeCompStyle);
				}
				else
				{
					// With no style element, the model style is not dropped. It is told to apply
					// nothing; for labels this happens only when a font object already exists.
					if (bLabelTheme)
					{
						if ((Style)theme.ModelStyle.TextStyle.Font != null)
							theme.ModelStyle.TextStyle.Font.SetApplyNone();
					}
					else
						theme.ModelStyle.SetApplyNone();
				}

				// In the base style, a missing callout element clears CalloutLine to null. Per-bin
				// loading in LoadBinStyle instead leaves an existing callout untouched.
				if (bLabelTheme)
				{
					//Callout
					XmlNode nodeCalloutStyle = FindCalloutLineStyleNode(nodeBaseStyle);
					if (nodeCalloutStyle != null)
					{
						theme.ModelStyle.TextStyle.CalloutLine = LoadLineStyle(nodeCalloutStyle);
					}
					else
						theme.ModelStyle.TextStyle.CalloutLine = null;
				}
			}
		}

		/// <summary>
		/// Reads the catch-all bin from the bin set node. Label themes use the
		/// AllOthersLabelProperties child and set only font and callout. Other themes use
		/// AllOthersBinStyle and replace the whole bin style. Absent elements leave the existing
		/// style as is.
		/// </summary>
		private void LoadAllOthersBinStyle(IModifierTheme theme, XmlNode nodeBinSet, bool bLabelTheme)
		{
			// "All others" bin: style
			if (bLabelTheme)
			{
				XmlNode nodeFont = FindStyleNode(nodeBinSet[tagAllOthersLabelProperties, nsMXPString], bLabelTheme);
				if (nodeFont != null)
					theme.AllOthersBin.Style.TextStyle.Font = LoadFontStyle(nodeFont);

				// Callouts
				XmlNode nodeCalloutStyle = FindCalloutLineStyleNode(nodeBinSet[tagAllOthersLabelProperties, nsMXPString]);
				if (nodeCalloutStyle != null)
				{
					theme.AllOthersBin.Style.TextStyle.CalloutLine = LoadLineStyle(nodeCalloutStyle);
				}
			}
			else
			{
				XmlNode nodeStyle = FindStyleNode(nodeBinSet[tagAllOthersBinStyle, nsMXPString], bLabelTheme);
				if (nodeStyle != null)
					theme.AllOthersBin.Style = LoadCompositeStyle(nodeStyle);
			}
		}

		/// <summary>
		/// A missing style element keeps the bin's current style, so a reused theme retains
		/// whatever the bin held before loading.
		/// </summary>
		private void LoadBinStyle(ModifierThemeBin bin, XmlNode nodeBin, bool bLabelTheme)
		{
			// Bin style (could have no style)
			XmlNode nodeBinStyle = FindStyleNode(nodeBin, bLabelTheme);
			if (nodeBinStyle != null)
			{
				if (bLabelTheme)
					bin.Style.TextStyle.Font = LoadFontStyle(nodeBinStyle);
				else
					bin.Style = LoadCompositeStyle(nodeBinStyle);
			}

			if (bLabelTheme)
			{
				//Callouts
				XmlNode nodeCalloutParentStyle = FindCalloutLineStyleNode(nodeBin);
				if (nodeCalloutParentStyle != null)
				{
					bin.Style.TextStyle.CalloutLine = LoadLineStyle(nodeCalloutParentStyle);
				}

			}
		}

		#endregion

		#region Range Theme

        /// <summary>
        /// Fills a ranged theme from its element. The order is: base style, scalar settings, bin
        /// bounds and styles, the all-others bin, the numeric null, RecomputeBins, distribution and
        /// rounding, then the style spread settings and finally RecomputeStyles. The bins must
        /// already exist in theme.Bins, because they are looked up by position.
        /// </summary>
        internal void LoadRangedThemeSettings(XmlNode nodeTheme, IRangedTheme theme, bool bLabelTheme, bool bHasNumericNull, double nullValue)
        {
			// Base style info
			LoadModifierThemeBaseStyleSettings(nodeTheme, theme, bLabelTheme);

			// Scalar settings
			XmlNode nodeRangedThemeval = nodeTheme[tagRangeThemeBinValueConstraints, nsMXPString];
			// Stays 0 when the constraints element is missing or RoundTo reads "none".
			double roundTo = 0;
			// Defaults to custom ranges when the constraints element is missing or the spread
			// method text matches none of the known values.
			DistributionMethod distribution = DistributionMethod.CustomRanges;
			if (nodeRangedThemeval != null)
			{
				if (NodeText(nodeRangedThemeval, tagRangedRoundTo) != "none")
					NodeDouble(nodeRangedThemeval, tagRangedRoundTo, out roundTo);
				if (nodeRangedThemeval[tagQuantileExpression, nsMXPString] != null)
					theme.QuantileExpression = NodeText(nodeRangedThemeval, tagQuantileExpression);
				// True only when the range-limits text equals the custom min/max value; this
				// decides whether the theme's overall min and max are rebuilt from the bins below.
				theme.UserDefinedMinMax = (NodeText(nodeRangedThemeval, tagCustomRangeLimits) == valCustomMinMax);
				string strDistMethod = NodeText(nodeRangedThemeval, tagRangeSpreadMethod);

				if (strDistMethod == valRangedDistrMethodEqualCount)
					distribution = DistributionMethod.EqualCountPerRange;
				else if (strDistMethod == valRangedDistrMethodEqualRange)
					distribution = DistributionMethod.EqualRangeSize;
				else if (strDistMethod == valRangedDistrMethodNaturalBreak)
					distribution = DistributionMethod.NaturalBreak;
				else if (strDistMethod == valRangedDistrMethodStdDev)
					distribution = DistributionMethod.StandardDeviation;
				else if (strDistMethod == valRangedDistrMethodBiQuantile)
					distribution = DistributionMethod.BIQuantile;
				XmlNode nodeSpreadMethod;
				nodeSpreadMethod = nodeRangedThemeval[tagRangeSpreadMethod, nsMXPString];
				// AllowEmptyRanges keeps its current value when the attribute is missing.
				if (nodeSpreadMethod != null)
					theme.AllowEmptyRanges = GetAttribute(nodeSpreadMethod, attrAllowEmptyRanges, theme.AllowEmptyRanges);
			}
            // Ranged bins
			XmlNode nodeRangeThemeBins = nodeTheme[bLabelTheme ? tagLabelRangeThemeBinSet : tagRangeThemeBinSet];

			// Seeding min with the largest double and max with the most negative double makes the
			// first bin's bounds win. For example, bins 0–10 and 10–50 give NumericMin 0 and
			// NumericMax 50.
			if (theme.UserDefinedMinMax)
			{
				theme.NumericMin = System.Double.MaxValue;
				theme.NumericMax = System.Double.MinValue;
			}
            
            // binIndex advances for every child of the bin set, whether or not it matches. Bin i
            // therefore corresponds to the i-th child, and the trailing all-others element does
            // not shift earlier bins.
            int binIndex = 0;
			char[] seperator = { ' ' };
			string rangeType = bLabelTheme ? tagLabelRangeThemeBin : tagRangeThemeBin;
			foreach (XmlNode nodeBin in nodeRangeThemeBins)
			{
				// Both the local name and the namespace must match; other children such as the
				// all-others element are skipped for bin loading.
				if (nodeBin.LocalName == rangeType && nodeBin.NamespaceURI == nsMXPString)
				{
					// Min&Max num
					ModifierThemeBin bin = theme.Bins[binIndex];
					// The range kinds are tried in order: numeric, then date, date-time and time.
					// The first one present sets the bin bounds. A bin with none of them keeps its
					// existing bounds.
					string sNumRange = NodeText(nodeBin, tagNumericRange);
					if (sNumRange != null)
					{
						// The range text holds two space-separated values, so "0 10" gives min 0
						// and max 10; XmlConvert parses them in XML (culture-invariant) format.
						string[] nums = sNumRange.Split(seperator);
						double min = XmlConvert.ToDouble(nums[0]);
						double max = XmlConvert.ToDouble(nums[1]);
						bin.Min = min;
						bin.Max = max;
						if (theme.UserDefinedMinMax)
						{
							theme.NumericMin = Math.Min(min, theme.NumericMin);
							theme.NumericMax = Math.Max(max, theme.NumericMax);
						}
					}

					// Min&Max date
					else
					{
						string sDateRange = NodeText(nodeBin, tagDateRange);
						if (sDateRange != null)
						{
							string[] nums = sDateRange.Split(seperator);
							DateTime d1 = XmlConvert.ToDateTime(nums[0], XmlDateTimeSerializationMode.Unspecified);
							DateTime d2 = XmlConvert.ToDateTime(nums[1], XmlDateTimeSerializationMode.Unspecified);
							// Date ranges are wrapped in TeltaTro.Data.Date, date-time ranges stay
							// plain DateTime, and time ranges are wrapped in TeltaTro.Data.Time,
							// so the bound's runtime type records the kind.
							bin.Min = new TeltaTro.Data.Date(d1);
							bin.Max = new TeltaTro.Data.Date(d2);
						}
						else 
						{
							string sDateTimeRange = NodeText(nodeBin, tagDateTimeRange);
							if (sDateTimeRange != null)
							{
								string[] nums = sDateTimeRange.Split(seperator);
								DateTime d1 = XmlConvert.ToDateTime(nums[0], XmlDateTimeSerializationMode.Unspecified);
								DateTime d2 = XmlConvert.ToDateTime(nums[1], XmlDateTimeSerializationMode.Unspecified);
								bin.Min = d1;
								bin.Max = d2;
							}
							else 
							{
								string sTimeRange = NodeText(nodeBin, tagTimeRange);
								if (sTimeRange != null)
								{
									string[] nums = sTimeRange.Split(seperator);
									DateTime t1 = XmlConvert.ToDateTime(nums[0], XmlDateTimeSerializationMode.Unspecified);
									DateTime t2 = XmlConvert.ToDateTime(nums[1], XmlDateTimeSerializationMode.Unspecified);
									bin.Min =  new TeltaTro.Data.Time(t1);
									bin.Max = new TeltaTro.Data.Time(t2);
								}
							}
						}
					}
					LoadBinStyle(bin, nodeBin, bLabelTheme);

					// Legend row
					LoadLegendRowOverride(nodeBin[tagLegendRowOverride, nsMXPString], bin.LegendRow);
				}
				++binIndex;
			}

			// The all-others bin is read from the same bin set node after the ordinary bins.
			LoadAllOthersBinStyle(theme, nodeRangeThemeBins, bLabelTheme);

			// The numeric null is applied only when the expression carried one; otherwise the
			// theme keeps its current null settings.
			if (bHasNumericNull)
			{
				theme.HasNumericNull = bHasNumericNull;
				theme.NumericNull = nullValue;
			}
			// Bins are recomputed here, after bounds and the null value are set. Distribution and
			// RoundBy are assigned only after this call.
			theme.RecomputeBins();

			theme.Distribution = distribution;
			theme.RoundBy = roundTo;

            // Style Modifiers (Applied to Ranges)
			XmlNode nodeStyleConstraints;

			nodeStyleConstraints = nodeTheme[tagStyleConstraints, nsMXPString];

			// The spread mode defaults to "none" when the attribute is missing; any other unknown
			// text leaves SpreadBy unchanged.
			string strSpreadBy = GetAttribute(nodeStyleConstraints, attrStyleSpreadBy, "none");

			if (strSpreadBy.Equals("none"))
				theme.SpreadBy = SpreadByPart.None;
			else if (strSpreadBy.Equals("color"))
				theme.SpreadBy = SpreadByPart.Color;
			else if (strSpreadBy.Equals("size"))
				theme.SpreadBy = SpreadByPart.Size;

			// Any text other than "hsv" selects RGB colour spreading.
			if (NodeText(nodeStyleConstraints, tagStyleColorSpreadMethod).Equals("hsv"))
				theme.ColorSpreadBy = ColorSpreadMethod.Hsv;
			else
				theme.ColorSpreadBy = ColorSpreadMethod.Rgb;

			string strSizeSpread = NodeText(nodeStyleConstraints, tagStyleSizeSpreadMethod);
			// Any size spread text other than the log or square-root values falls back to
			// Constant.
			if (strSizeSpread.Equals(valLog))
				theme.SizeSpreadBy = SizeSpreadMethod.Log;
			else if (strSizeSpread.Equals(valSqrt))
				theme.SizeSpreadBy = SizeSpreadMethod.Sqrt;
			else
				theme.SizeSpreadBy = SizeSpreadMethod.Constant;

			XmlNode nodeSpreadInflection = nodeStyleConstraints[tagStyleSpreadInflection, nsMXPString];
			if (nodeSpreadInflection != null)
			{
				// Index
				theme.InflectionIndex = GetAttribute(nodeSpreadInflection, attrIndex, theme.InflectionIndex);
				// The index read from the attribute is lowered by one, so an attribute of 3
				// becomes InflectionIndex 2. The decrement also runs when the attribute is missing
				// and the current value was kept.
				theme.InflectionIndex--;

				theme.Inflected = true;

				theme.InflectionColor = ColorFromNode(nodeSpreadInflection, "color", theme.InflectionColor);
			}
			else
				theme.Inflected = false;

			// Styles are recomputed last, once the spread, colour, size and inflection settings
			// are all in place.
			theme.RecomputeStyles();
		}

		/// <summary>
		/// Builds a ranged theme from its element, or reloads one passed in. The alias attribute
		/// and the bin set element are read directly, and the bin count is taken from the number of
		/// bin set children.
		/// </summary>
		internal RangedTheme LoadRangedTheme(XmlNode nodeTheme, FeatureLayer baseLayer, RangedTheme themeApply)
		{
			// Theme info
			string sAlias = nodeTheme.Attributes[attrAlias].Value;

			// Value expression
			bool bHasNumericNull = false;
			double nullValue = 0;
			// The expression loader also reports, through the ref arguments, whether a numeric
			// null value is attached and what it is.
			string sExpression = LoadTeltaTroExpression(nodeTheme[tagRangeValueExpression], ref bHasNumericNull, ref nullValue);

			// Required bin count
			XmlElement nodeRangeBinSet = nodeTheme[tagRangeThemeBinSet];

			// The bin count is the number of children, minus one when the last child is the
			// all-others element. For example, five children ending in AllOthersBinStyle give four
			// bins.
			int nBinCountGuess = nodeRangeBinSet.ChildNodes.Count;
			XmlNode nodeAllOthersBin = nodeRangeBinSet.LastChild;
            if (nodeAllOthersBin.LocalName == tagAllOthersBinStyle && nodeAllOthersBin.NamespaceURI == nsMXPString)
				--nBinCountGuess;

			// Create a new theme or use the theme passed in
			RangedTheme theme = themeApply;
            if (theme == null)
			{
				theme = new RangedTheme(baseLayer, sExpression, sAlias, nBinCountGuess, DistributionMethod.CustomRanges);
				// Change events stay suppressed for the whole load and are re-enabled just before
				// the theme is returned.
				theme.SuppressThemeChangedEvents = true;
			}
			else
			{
				// Custom set up required by ranged theme
				theme.SuppressThemeChangedEvents = true;
				theme.Expression = sExpression;
				theme.Distribution = DistributionMethod.CustomRanges;
				// An existing theme is resized to the guessed count and recomputed with custom
				// ranges, so that Bins holds a slot for each serialized bin before the settings
				// loop indexes into it.
				theme.Bins.Count = nBinCountGuess;
				theme.RecomputeBins();
			}
			if (_wsLoader != null && nodeTheme.Attributes["id"] != null)
			{
				string id = nodeTheme.Attributes["id"].Value;
				// Registration happens before the settings are loaded, so the registered object is
				// the same instance that the following calls fill in.
				_wsLoader.Dictionary.Add(id, theme);
			}
            if (theme != null)
			   LoadRangedThemeSettings(nodeTheme, theme, false, bHasNumericNull, nullValue);
			// Alias, name and visibility are read last and overwrite any alias given to the
			// constructor.
			LoadFeatureStyleModifierSettings(nodeTheme, theme);
			theme.SuppressThemeChangedEvents = false;
			return theme;
		}

		#endregion

		# region IVT

		/// <summary>
		/// LoadIndividualValueThemeSettings
		/// </summary>
		internal void LoadIndividualValueThemeSettings(XmlNode nodeTheme, IModifierTheme theme, bool bLabelTheme,
													bool bHasNumericNull, double nullValue)
		{
			// Base style info
			LoadModifierThemeBaseStyleSettings(nodeTheme, theme, bLabelTheme);

			// IVT bins
			XmlNode nodeIvtThemeBins = nodeTheme[bLabelTheme ? tagLabelIndividualValueBinSet : tagIndividualValueBinSet];
			string binType = bLabelTheme ? tagLabelIndividualValueBin : tagIndividualValueBin;
			int binIndex = 0;
			// As in the ranged loop, binIndex counts every child, so the bin position follows the
			// child position.
			foreach (XmlNode nodeBin in nodeIvtThemeBins)
			{
				if (binType.Equals(nodeBin.LocalName) && nsMXPString.Equals(nodeBin.NamespaceURI))
				{
					ModifierThemeBin bin = theme.Bins[binIndex];

					// Value: allow only one value type per bin
					XmlNode nodeValue = nodeBin.FirstChild;
					// Only the first child is read. Its element name picks the value type, and an
					// unrecognised name leaves the bin value unchanged.
					string text = nodeValue.InnerText;

					if (nodeValue.LocalName == tagStringValue && nodeValue.NamespaceURI == nsMXPString)
						bin.Value = text;
					else if (nodeValue.LocalName == tagNumericValue && nodeValue.NamespaceURI == nsMXPString)
						bin.Value = XmlConvert.ToDouble(text);
					else if (nodeValue.LocalName == tagDateValue && nodeValue.NamespaceURI == nsMXPString)
					{
						DateTime dt = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Unspecified);
						// Date and time values are parsed as DateTime and then wrapped in the
						// TeltaTro Date or Time type; a date-time value is stored as a plain
						// DateTime.
						bin.Value = new TeltaTro.Data.Date(dt);
					}
					else if (nodeValue.LocalName == tagDateTimeValue && nodeValue.NamespaceURI == nsMXPString)
						bin.Value = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Unspecified);
					else if (nodeValue.LocalName == tagTimeValue && nodeValue.NamespaceURI == nsMXPString)
					{
						DateTime dt = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Unspecified);
						bin.Value = new TeltaTro.Data.Time(dt);
					}
					else if (nodeValue.LocalName == tagBooleanValue && nodeValue.NamespaceURI == nsMXPString)
						bin.Value = XmlConvert.ToBoolean(text);

					// Bin style
					LoadBinStyle(bin, nodeBin, bLabelTheme);

					// Legend row
					LoadLegendRowOverride(nodeBin[tagLegendRowOverride, nsMXPString], bin.LegendRow);
				}
				binIndex++;
			}

			LoadAllOthersBinStyle(theme, nodeIvtThemeBins, bLabelTheme);
			// Unlike the ranged path, bins are recomputed here only when a numeric null was
			// supplied.
			if (bHasNumericNull)
			{
				theme.HasNumericNull = bHasNumericNull;
				theme.NumericNull = nullValue;
				theme.RecomputeBins();
			}
		}

		/// <summary>
		/// Builds or reloads an individual-value theme. bRecomputeRecordCount chooses whether
		/// record counts are recomputed after the bins are loaded; LoadFeatureStyleModifiers passes
		/// true.
		/// </summary>
		internal IndividualValueTheme LoadIndividualValueTheme(XmlNode nodeTheme, FeatureLayer baseLayer, IndividualValueTheme themeApply, bool bRecomputeRecordCount)
		{
			// Theme info
			string sAlias = nodeTheme.Attributes[attrAlias].Value;

			// Value expression
			bool bHasNumericNull = false;
			double nullValue = 0;
			bool bHasSpecialFormat = false;
			// The extra flag reports a special format on the expression. When it is set, empty
			// strings are disallowed at the end.
			string sExpression = LoadTeltaTroExpression(nodeTheme[tagIndividualValueExpression], ref bHasNumericNull, ref nullValue, ref bHasSpecialFormat);

			// Required bin count
			XmlElement nodeIvtBinSet = nodeTheme[tagIndividualValueBinSet];
			// Same bin-count rule as for ranged themes: child count minus a trailing all-others
			// element.
			int nBinCountGuess = nodeIvtBinSet.ChildNodes.Count;
			XmlNode nodeAllOthersBin = nodeIvtBinSet.LastChild;
			if (nodeAllOthersBin.LocalName == tagAllOthersBinStyle && nodeAllOthersBin.NamespaceURI == nsMXPString)
				--nBinCountGuess;

			// Create a new theme or use the theme passed in
			IndividualValueTheme theme = themeApply;
            if (theme == null)
			{
				theme = new IndividualValueTheme(baseLayer, sExpression, sAlias, nBinCountGuess);
				theme.SuppressThemeChangedEvents = true;
			}
			else
			{
				// Custom set up required by individual value theme
				theme.SuppressThemeChangedEvents = true;
				theme.Expression = sExpression;
				theme.Bins.Count = nBinCountGuess;
                theme.UserDefinedValues = true; // allow Join / Assignment / Provide Settings bins.
				theme.RecomputeBins();
                theme.UserDefinedValues = false; // Force building bins up as per underlying table schema.
			}
			if (_wsLoader != null && nodeTheme.Attributes["id"] != null)
			{
				string id = nodeTheme.Attributes["id"].Value;
				_wsLoader.Dictionary.Add(id, theme);
			}
			if (theme != null)
			{
				// The internal legend update is switched off while bins and record counts change
				// and switched back on afterwards.
				theme.UpdateInternalLegend = false;
                // The same UserDefinedValues on/off pattern used around RecomputeBins above is
                // applied while the serialized bins are loaded.
                theme.UserDefinedValues = true; // allow Join / Assignment / Provide Settings bins.
				LoadIndividualValueThemeSettings(nodeTheme, theme, false, bHasNumericNull, nullValue);
                theme.UserDefinedValues = false; // Force building bins up as per underlying table schema.

				if (bRecomputeRecordCount)
					theme.RecomputeRecordCounts();

				theme.UpdateInternalLegend = true;
			}
			LoadFeatureStyleModifierSettings(nodeTheme, theme);
			if (bHasSpecialFormat)
				theme.AllowEmptyString = false;

			theme.SuppressThemeChangedEvents = false;
			return theme;
		}

	#endregion

		#region Dot Density

		/// <summary>
		/// Builds or updates a dot-density theme from its expression, the value per dot, and the
		/// colour and size of the dot point style. It ends with the legend row override, the
		/// general modifier settings and id registration.
		/// </summary>
		internal DotDensityTheme LoadDotDensityTheme(XmlNode nodeTheme, FeatureLayer baseLayer, DotDensityTheme themeApply)
		{
			// Theme info
			string sAlias = nodeTheme.Attributes[attrAlias].Value;

			// Value expression
			bool bHasNumericNull = false;
			double nullValue = 0;
			string expression = LoadTeltaTroExpression(nodeTheme[tagDotDensityValueExpr], ref bHasNumericNull, ref nullValue);
			// The value per dot is parsed with XmlConvert, so it must be in XML number format.
			double valuePerDot = System.Xml.XmlConvert.ToDouble(NodeText(nodeTheme, tagValuePerDot));

			// Dot Style
			XmlNode nodeDotStyle = nodeTheme[tagDotStyle];
			XmlNode nodePointStyle = GetStyleOrNamedStyleNode(nodeDotStyle, tagPointStyle, nsMXPString);
			// The cast requires the loaded point style to be a SimpleVectorPointStyle; any other
			// style type throws InvalidCastException.
			TeltaTro.Styles.SimpleVectorPointStyle style = (TeltaTro.Styles.SimpleVectorPointStyle)LoadPointStyle(nodePointStyle);
			// Only a point size of exactly 1 maps to Small; any other size, such as 8, maps to
			// Large.
			DotDensitySize size = (style.PointSize == 1 ? DotDensitySize.Small : DotDensitySize.Large);

			// Create a new theme or use the theme passed in
			DotDensityTheme theme = themeApply;
            if (theme == null)
				theme = new DotDensityTheme(baseLayer, expression, sAlias, style.Color, size);
			else
			{
				theme.Expression = expression;
				theme.DotColor = style.Color;
				theme.DotSize = size;
			}
			// ValuePerDot is set after creation in both the new and the reuse paths.
			theme.ValuePerDot = valuePerDot;

			// Legend row
			LoadLegendRowOverride(nodeTheme[tagLegendRowOverride, nsMXPString], theme.LegendRow);
			LoadFeatureStyleModifierSettings(nodeTheme, theme);
			// Registration comes after all settings here, unlike the ranged and individual-value
			// loaders which register before loading settings.
			if (_wsLoader != null && nodeTheme.Attributes["id"] != null)
			{
				string id = nodeTheme.Attributes["id"].Value;
				_wsLoader.Dictionary.Add(id, theme);
			}
			return theme;
		}

		#endregion

		#region Style Override

		/// <summary>
		/// Load FeatureOverrideStyleModifier.
		/// </summary>
		internal FeatureOverrideStyleModifier LoadFeatureOverrideStyleModifier(XmlNode nodeModifier, FeatureLayer baseLayer)
		{
			// Always builds a new override modifier; baseLayer is not used.
			FeatureOverrideStyleModifier modifier = new FeatureOverrideStyleModifier();
			LoadFeatureStyleModifierSettings(nodeModifier, modifier);

			// Override type
			modifier.OverrideType = GetAttribute(nodeModifier, attrMergeStyle, true) ? OverrideStyleType.Apply : OverrideStyleType.AddNew;

			// Style
			XmlNode nodeStyle = FindCompositeStyleNode(nodeModifier);
			// Without a composite style element, the modifier keeps the default style from its
			// constructor.
			if (nodeStyle != null)
				modifier.Style = LoadCompositeStyle(nodeStyle);

			return modifier;
		}
		#endregion

		#region General Theme Modifier Properties

		/// <summary>
		/// Load Feature Style Modifiers
		/// </summary>
		internal void LoadFeatureStyleModifierSettings(XmlNode nodeModifier, FeatureStyleModifier modifier)
		{
			// Theme info (theme: alias required, name optional)
			modifier.Alias = nodeModifier.Attributes[attrAlias].Value;
			// Name stays unchanged when the attribute is missing.
			if (nodeModifier.Attributes[attrName] != null)
				modifier.Name = nodeModifier.Attributes[attrName].Value;

			XmlNode nodeVisibility = nodeModifier[tagVisibility, nsMXPString];
			// Without a visibility element the modifier is enabled; otherwise
			// LoadVisibilityConstraint decides.
			if (nodeVisibility != null)
                LoadVisibilityConstraint(modifier, nodeVisibility);
			else
				modifier.Enabled = true;
		}

		/// <summary>
		/// Find individual themes and map them to the layer.
		/// </summary>
		internal void LoadFeatureStyleModifiers(FeatureLayer baseLayer, XmlNode nodeModifiers)
		{
			FeatureStyleModifier modifier = null;
			foreach (XmlNode nodeModifier in nodeModifiers.ChildNodes)
			{
				// Reset for each child so that an unrecognised element leaves null and is not
				// appended.
				modifier = null;
				if (tagRangedTheme.Equals(nodeModifier.LocalName) && nsMXPString.Equals(nodeModifier.NamespaceURI))
					modifier = LoadRangedTheme(nodeModifier, baseLayer, null);

				else if (tagIndividualValueTheme.Equals(nodeModifier.LocalName) && nsMXPString.Equals(nodeModifier.NamespaceURI))
					modifier = LoadIndividualValueTheme(nodeModifier, baseLayer, null, true);

				else if (tagDotDensityTheme.Equals(nodeModifier.LocalName) && nsMXPString.Equals(nodeModifier.NamespaceURI))
					modifier = LoadDotDensityTheme(nodeModifier, baseLayer, null);

				else if (tagFeatureOverrideStyleModifier.Equals(nodeModifier.LocalName) && nsMXPString.Equals(nodeModifier.NamespaceURI))
					modifier = LoadFeatureOverrideStyleModifier(nodeModifier, baseLayer);

				// Engine errors are checked after each child. On error an MIException with the
				// concatenated messages is thrown, so modifiers appended from earlier children
				// stay on the layer and the current one is not added.
				if (CoreEngineException.HaveErrors())
					throw new TeltaTro.Data.MIException(CoreEngineException.ConcatIxbemexMessage(""));

				// Add the theme to the layer
				if (modifier != null)
				    baseLayer.Modifiers.Append(modifier);
			}
		}
        #endregion

		#region Graduated Symbols

		/// <summary>
		/// Builds or updates a graduated-symbol theme on the given table. It reads the value at
		/// base size, the expression on the theme node itself, the positive and negative point
		/// symbols, the sizing method and the legend row overrides.
		/// </summary>
		private GraduatedSymbolTheme LoadGradSymbolTheme(XmlNode nodeTheme, TeltaTro.Data.Table table, GraduatedSymbolTheme themeApply)
		{
			// Graduation 'base info'
			XmlNode xmlBaseSize = nodeTheme[tagGradSymbolBaseSize, nsMXPString];
			double dBaseValue = 0;
			// dBaseValue stays 0 when the base-size element is missing.
			if (xmlBaseSize != null)
				NodeDouble(xmlBaseSize, tagDataValueAtSize, out dBaseValue);

			// Graduation expression
			bool bHasNumericNull = false;
			double nullValue = 0;
			string sExpression = LoadTeltaTroExpression(nodeTheme, ref bHasNumericNull, ref nullValue);

			// Create a new theme or use the theme passed in
			GraduatedSymbolTheme theme = null;

            theme = themeApply;
            if (theme == null)
				theme = new GraduatedSymbolTheme(table, sExpression, dBaseValue);
			else
			{
				theme.Expression = sExpression;
				theme.DataValueAtSize = dBaseValue;
			}

			if (bHasNumericNull)
			{
				theme.HasNumericNull = bHasNumericNull;
				theme.NumericNull = nullValue;
			}
			// Symbols and the sizing method are read only when the base-size element exists;
			// otherwise the theme keeps its current ones.
			if (xmlBaseSize != null)
			{
				// Graduation symbol (two point styles) 
				XmlNode nodePositiveSymbol = xmlBaseSize.SelectSingleNode("mxp:PositiveSymbol/mxp:PointStyle", _nsManager);
				// For each symbol an inline PointStyle is tried first and a NamedStyleRef second.
				if (nodePositiveSymbol == null)
					nodePositiveSymbol = xmlBaseSize.SelectSingleNode("mxp:PositiveSymbol/mxp:NamedStyleRef", _nsManager);
				if (nodePositiveSymbol != null)
					theme.PositiveSymbol = LoadPointStyle(nodePositiveSymbol);
				XmlNode nodeNegativeSymbol = xmlBaseSize.SelectSingleNode("mxp:NegativeSymbol/mxp:PointStyle", _nsManager);
				if (nodeNegativeSymbol == null)
					nodeNegativeSymbol = xmlBaseSize.SelectSingleNode("mxp:NegativeSymbol/mxp:NamedStyleRef", _nsManager);
                if (nodeNegativeSymbol != null)
				{
					theme.NegativeSymbol = LoadPointStyle(nodeNegativeSymbol);
					// ShowNegativeSymbol is read only when a negative symbol was found, and keeps
					// its value when the visible attribute is missing.
					theme.ShowNegativeSymbol = GetAttribute(xmlBaseSize[tagNegativeSymbol], attrVisible, theme.ShowNegativeSymbol);
				}
				
				// Graduate size by: method for calculating symbol size
				LoadGraduateSizeBy(xmlBaseSize[tagSymbolGraduation], theme);
			}

			// Legend row overrides
			XmlNode xmlSymbolLegendRowOverride = nodeTheme[tagSymbolLegendRowOverrideSet, nsMXPString];
            if (xmlSymbolLegendRowOverride != null)
			{
				foreach (XmlNode node in xmlSymbolLegendRowOverride)
				{
					// Row ids are stored 1-based while LegendRows is 0-based, so a rowID of 2
					// updates LegendRows[1].
					int id = (XmlConvert.ToInt32(node.Attributes[attrRowID].Value) - 1);
					LoadLegendRowOverride(node, theme.LegendRows[id]);
				}
			}

			return theme;
		}
		#endregion

		#region Multi Variable theme

		/// <summary>
		/// Shared part of pie and bar loading. It reads one expression and fill per category
		/// definition, creates or updates the theme, and sets fills, graduation, border line,
		/// orientation, size, bar width and category legend rows.
		/// </summary>
		private MultiVariableTheme LoadMultiVariableTheme(XmlNode nodeTheme, TeltaTro.Mapping.Map map, TeltaTro.Data.Table table, double dValueAtMaxSize, MultiVariableTheme themeApply)
		{

			// The element name decides between bar and pie; anything other than the bar tag is
			// treated as a pie.
			bool bBarType = (tagBarTheme.Equals(nodeTheme.LocalName) && nsMXPString.Equals(nodeTheme.NamespaceURI));
			// Common settings for pie and bar
			XmlNode nodeDefns = nodeTheme[bBarType ? tagBarDefinitionList : tagPieDefinitionList];
			int nCount = nodeDefns.ChildNodes.Count;
			string[] expressions = new string[nCount];
			// Both arrays are sized by the number of definition children, and each child fills one
			// slot in document order.
			TeltaTro.Styles.BaseInterior[] interiors = new TeltaTro.Styles.SimpleInterior[nCount];

			int iDefn = 0;
			TeltaTro.Styles.BaseLineStyle lineStyle = null;
			double dblNull = 0;
			bool bHasNumericNull = false;
			foreach (XmlNode nodeDefinition in nodeDefns)
			{
				// All definitions share one null flag and value, so the values from the last
				// definition read are the ones applied.
				expressions[iDefn] = LoadTeltaTroExpression(nodeDefinition, ref bHasNumericNull, ref dblNull);

				XmlNode nodeCat = GetStyleOrNamedStyleNode(nodeDefinition, tagAreaStyle, nsMXPString);
				TeltaTro.Styles.AreaStyle style = LoadAreaStyle(nodeCat);
				interiors[iDefn] = style.Interior;
				// Only one line style, taken from the first area node
				if (iDefn == 0)
					lineStyle = style.Border;
				++iDefn;
			}

			MultiVariableTheme theme = null;

			// Update an existing theme
            if (themeApply != null)
			{
				if (bBarType)
					theme = themeApply as BarTheme;
				else
					theme = themeApply as PieTheme;

				// A reused theme keeps its category objects; only their expressions are replaced
				// by position.
				theme.DataValueAtSize = dValueAtMaxSize;

				for (iDefn = 0; iDefn < nCount; ++iDefn)
					theme.Categories[iDefn].Expression = expressions[iDefn];
			}
			// Create a new theme
            if (theme == null)
			{
				if (bBarType)
					theme = new BarTheme(map, table, dValueAtMaxSize, expressions);
				else
					theme = new PieTheme(map, table, dValueAtMaxSize, expressions);
			}

			// Auto-calculated, but the serialized value might be explicitly set
			if (bHasNumericNull)
			{
				theme.HasNumericNull = bHasNumericNull;
				theme.NumericNull = dblNull;
			}

			// Fills are assigned after creation or reuse, so both paths get the serialized
			// interiors.
			for (iDefn = 0; iDefn < nCount; ++iDefn)
				theme.Categories[iDefn].FillStyle = interiors[iDefn];

			// Graduation
			XmlNode nodeBaseSize = nodeTheme[bBarType ? tagBarBaseSize : tagPieBaseSize];
			LoadGraduateSizeBy(nodeBaseSize[bBarType ? tagBarGraduation : tagPieGraduation, nsMXPString], theme);

			// The border comes from the first definition's area style. For bars, a frame element
			// read later in LoadBarTheme can replace it.
			theme.BorderLineStyle = lineStyle;

            // Other settings
			// Alignment (9 picks to chose from)
			XmlNode nodeAlignment = nodeTheme[tagAlignment, nsMXPString];
			// CenterCenter is the default when the alignment element is missing or a combination
			// is not matched.
			theme.Orientation = Orientation.CenterCenter;
			if (nodeAlignment != null)
			{
				string horizontal = NodeText(nodeAlignment, tagHorizontalAlignment);
				string vertical = NodeText(nodeAlignment, tagVerticalAlignment);
				// Each axis maps to its opposite in the orientation name: left becomes Right, top
				// becomes Bottom. For example, left with top gives BottomRight, and right with
				// bottom gives TopLeft.
				if (horizontal == valLeft)
				{
					if (vertical == valTop)
						theme.Orientation = Orientation.BottomRight;
					else if (vertical == valCenter)
						theme.Orientation = Orientation.CenterRight;
					else if (vertical == valBottom)
						theme.Orientation = Orientation.TopRight;
				}
				else if (horizontal == valCenter)
				{
					if (vertical == valTop)
						theme.Orientation = Orientation.BottomCenter;
					else if (vertical == valCenter)
						theme.Orientation = Orientation.CenterCenter;
					else if (vertical == valBottom)
						theme.Orientation = Orientation.TopCenter;
				}
				else if (horizontal == valRight)
				{ 
					if (vertical == valTop)
						theme.Orientation = Orientation.BottomLeft;
					else if (vertical == valCenter)
						theme.Orientation = Orientation.CenterLeft;
					else if (vertical == valBottom)
						theme.Orientation = Orientation.TopLeft;
				}
			}
			// Size
			double dblMapScale = 0;
			// The map scale saved with the theme is read from the base-size node and later
			// compared with the current map scale.
			NodeDouble(nodeBaseSize, tagMapScale, out dblMapScale);
			XmlNode nodeSize = nodeBaseSize[(bBarType ? "Height" : tagDiameter), nsMXPString];
            char[] unitParseChar = { ' ' };
			// The unit attribute is split on spaces and its second token is passed to
			// PaperUnitFromKeyword, so it must contain at least two tokens.
			string[] rgParseUnit = nodeSize.Attributes[attrUOM].Value.Split(unitParseChar);
			// Sizes are rescaled by saved scale over current scale. For example, saved 50000 over
			// current 25000 gives a factor of 2, so a stored size of 0.5 becomes 1.0 in the same
			// paper unit.
			double dSizeScale = dblMapScale / map.Scale;
			theme.Size = new TeltaTro.Engine.PaperSize(XmlConvert.ToDouble(nodeSize.InnerText)*dSizeScale, TeltaTro.Geometry.CoordSys.PaperUnitFromKeyword(rgParseUnit[1]));

			// Width of bar styles
			if (bBarType)
			{
				BarTheme barTheme = (theme as BarTheme);
				// Bar width is rescaled with the same factor and unit parsing as the height.
				XmlNode nodeWidth = nodeBaseSize["Width", nsMXPString];
				rgParseUnit = nodeWidth.Attributes[attrUOM].Value.Split(unitParseChar);
				barTheme.Width = new TeltaTro.Engine.PaperSize(XmlConvert.ToDouble(nodeWidth.InnerText)*dSizeScale, TeltaTro.Geometry.CoordSys.PaperUnitFromKeyword(rgParseUnit[1]));
			}

			// Legend row overrides
			iDefn = 0;
			foreach (XmlNode nodeDefinition in nodeDefns)
			{
				// Legend rows are matched to categories by definition order, the same order used
				// for expressions and fills.
				LoadLegendRowOverride(nodeDefinition[tagLegendRowOverride, nsMXPString], theme.Categories[iDefn].LegendRow);
				++iDefn;
			}
			return theme;
		}

		/// <summary>
		/// Adds the bar-only settings on top of the shared load: stacking, chart effect and frame.
		/// </summary>
		private BarTheme LoadBarTheme(XmlNode nodeTheme, TeltaTro.Mapping.Map map, TeltaTro.Data.Table table, double dValueAtMaxSize, BarTheme themeApply)
		{
			BarTheme theme = (LoadMultiVariableTheme(nodeTheme, map, table, dValueAtMaxSize, themeApply) as BarTheme);

			XmlNode nodeLayout = nodeTheme[tagBarLayout, nsMXPString];
			XmlNode nodeStacked = nodeLayout[tagStackedBars, nsMXPString];
			// Stacked and side-by-side elements are read in that order. If both are present, the
			// side-by-side one is read last and leaves Stacked false.
			if (nodeStacked != null)
			{
				theme.Stacked = true;
				theme.GraduatedStacked = GetAttribute(nodeStacked, attrGraduatedSize, theme.GraduatedStacked);
			}
			XmlNode nodeSbS = nodeLayout[tagSideBySideBars];
			if (nodeSbS != null)
			{
				theme.Stacked = false;
				theme.IndependentScale = GetAttribute(nodeSbS, attrIndependentSize, theme.IndependentScale);
			}
			
			string chartEffectType = NodeText(nodeLayout, tagChartEffectType);
			if(!String.IsNullOrEmpty(chartEffectType))
				theme.ChartEffect = (ChartEffectType)Enum.Parse(typeof(ChartEffectType), chartEffectType, true);

			XmlNode nodeFrame = nodeTheme[tagBarFrame];
			if (nodeFrame != null)
			{
				theme.Framed = GetAttribute(nodeFrame, attrVisible, theme.Framed);

				XmlNode nodeCat = GetStyleOrNamedStyleNode(nodeFrame, tagAreaStyle, nsMXPString);
				TeltaTro.Styles.AreaStyle style = LoadAreaStyle(nodeCat);
				theme.FrameFillStyle = style.Interior;
				// The frame's area border replaces the border line taken from the first category
				// definition.
				theme.BorderLineStyle = style.Border;
			}
			
			return theme;
		}

		/// <summary>
		/// Adds the pie-only settings on top of the shared load: direction, graduation, half pie,
		/// start angle and chart effect.
		/// </summary>
		private PieTheme LoadPieTheme(XmlNode nodeTheme, TeltaTro.Mapping.Map map, TeltaTro.Data.Table table, double dValueAtMaxSize, PieTheme themeApply)
		{
	
			PieTheme theme = LoadMultiVariableTheme(nodeTheme, map, table, dValueAtMaxSize, themeApply) as PieTheme;
            // Other settings
			XmlNode nodeLayout = nodeTheme[tagPieLayout];
			string sDirection = NodeText(nodeLayout, tagPieDirection);
			// Compare is case-sensitive here, so only an exact match of the clockwise value sets
			// Clockwise.
			theme.Clockwise = (string.Compare(sDirection, valClockwise, false) == 0);
			// Graduated defaults to true when the layout has no graduated-size attribute.
			theme.Graduated = GetAttribute(nodeLayout, attrGraduatedSize, true);
			theme.Half = NodeText(nodeLayout, tagPieArea) == valHalf;
			if (!theme.Half)
			{
				double dStartAngle;
				NodeDouble(nodeLayout, tagPieStartAngle, out dStartAngle);
				// The start angle is read only for full pies and truncated to a short, so 45.7
				// becomes 45.
				theme.StartAngle = (short)dStartAngle;
			}
			string chartEffectType = NodeText(nodeLayout, tagChartEffectType);
			if (!String.IsNullOrEmpty(chartEffectType))
				theme.ChartEffect = (ChartEffectType)Enum.Parse(typeof(ChartEffectType), chartEffectType, true);

			return theme;
		}

		/// <summary>
		/// Load an Object theme
		/// </summary>
		internal ObjectTheme LoadObjectTheme(XmlNode nodeTheme, TeltaTro.Mapping.Map map, TeltaTro.Data.Table table, ObjectTheme themeApply)
		{
			ObjectTheme theme = null;
			if (tagGradSymbolTheme.Equals(nodeTheme.LocalName) && nsMXPString.Equals(nodeTheme.NamespaceURI))
				theme = LoadGradSymbolTheme(nodeTheme, table, themeApply as GraduatedSymbolTheme);

			else if (tagPieTheme.Equals(nodeTheme.LocalName) && nsMXPString.Equals(nodeTheme.NamespaceURI))
			{
				double dataValueAtMaxSize;
				// For pies and bars, the data value at maximum size is read from the base-size
				// element before the type-specific loader runs.
				NodeDouble(nodeTheme[tagPieBaseSize], tagDataValueAtSize, out dataValueAtMaxSize);
				theme = LoadPieTheme(nodeTheme, map, table, dataValueAtMaxSize, themeApply as PieTheme);
			}

			else if (tagBarTheme.Equals(nodeTheme.LocalName) && nsMXPString.Equals(nodeTheme.NamespaceURI))
			{
				double dataValueAtMaxSize;
				NodeDouble(nodeTheme[tagBarBaseSize], tagDataValueAtSize, out dataValueAtMaxSize);
				theme = LoadBarTheme(nodeTheme, map, table, dataValueAtMaxSize, themeApply as BarTheme);
			}
			// Any engine error raised while loading stops here with an MIException, before the
			// theme is registered.
			if (CoreEngineException.HaveErrors())
				throw new TeltaTro.Data.MIException(CoreEngineException.ConcatIxbemexMessage(""));
			if (_wsLoader != null && nodeTheme.Attributes["id"] != null)
			{
				string id = nodeTheme.Attributes["id"].Value;
				_wsLoader.Dictionary.Add(id, theme);
			}
			return theme;
		}

		internal ObjectTheme LoadObjectTheme(XmlNode nodeTheme, TeltaTro.Mapping.Map map, ObjectTheme themeApply)
		{
			// Reuses the existing theme's own table, so themeApply must not be null.
			return LoadObjectTheme(nodeTheme, map, themeApply.Table, themeApply);
		}

		internal ObjectTheme LoadObjectTheme(XmlNode nodeTheme, TeltaTro.Mapping.Map map, TeltaTro.Data.Table table)
		{
			// Always builds a new theme on the given table.
			return LoadObjectTheme(nodeTheme, map, table, null);
		}
		/// <summary>
		/// Load the symbol sizing mode
		/// </summary>
		private void LoadGraduateSizeBy(XmlNode nodeGraduateSizeBy, ObjectTheme objTheme)
		{
			if (nodeGraduateSizeBy != null)
			{
				string strGraduateSizeBy = nodeGraduateSizeBy.InnerText.Trim();
				if (strGraduateSizeBy != null)
				{
					if (strGraduateSizeBy.Equals(valSqrt))
						objTheme.GraduateSizeBy = GraduateSizeBy.SquareRoot;
					else if (strGraduateSizeBy.Equals(valConst))
						objTheme.GraduateSizeBy = GraduateSizeBy.Constant;
					else if (strGraduateSizeBy.Equals(valLog))
						objTheme.GraduateSizeBy = GraduateSizeBy.Log;
				}
			}
		}

		#endregion

		#region LegendRow

		/// <summary>
		/// Load the LegendRow based on Modifier Bin Overrides, i.e. Visibility and Text
		/// </summary>
		private void LoadLegendRowOverride(XmlNode nodeOverride, ILegendRow legendRow)
		{
			if (nodeOverride != null)
			{
				System.Xml.XmlAttribute attributeVisible = nodeOverride.Attributes[attrVisible];
				if (attributeVisible != null)
					legendRow.Visible = System.Xml.XmlConvert.ToBoolean(attributeVisible.Value);
				else
					legendRow.Visible = true;

				// Row text is replaced only when a text element exists; otherwise the current text
				// stays.
				XmlNode xmlLegendRowText = nodeOverride[tagText, nsMXPString];
				if (xmlLegendRowText != null)
					legendRow.Text = xmlLegendRowText.InnerText;
			}
			else
				legendRow.Visible = true;
		}
		#endregion
	}
}

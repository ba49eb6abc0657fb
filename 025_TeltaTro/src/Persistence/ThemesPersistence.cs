/*
 * Builds the XML elements that describe a feature layer's style modifiers and its object themes:
 * ranged and individual-value themes (plain and label variants), dot density, feature override,
 * graduated symbol, bar and pie themes. Each Save method creates a root element using helpers
 * inherited from GenericPersistence (CreateElement, NewElement, SetAttribute,
 * SaveTeltaTroExpression and the style savers), then appends children in a fixed order: common
 * modifier attributes, expression, base style, bins, the all-others style, then constraints. When
 * built from the services object, themes get an id from GetNextID, which is recorded in the
 * services Dictionary keyed by the theme object. Built from a bare XmlDocument, _services is null
 * and no ids are written. Date, DateTime and Time values all pass through Object2DateTime before
 * XmlConvert formats them.
 */
using System;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;


namespace TeltaTro.Persistence
{
	/// <summary>
	/// Saves a FeatureLayer's themes
	/// </summary>
	internal class ThemesPersistence : GenericPersistence
	{
		/// <summary>
		/// Null when the XmlDocument constructor was used. Every id-assigning path checks for that,
		/// but the composite and area style savers receive the value as it is.
		/// </summary>
		private IMxpInternalPersistenceServices _services;

		#region constructors

		/// <summary>
		/// The base class is given the services' document, so every element created here belongs to
		/// that same document.
		/// </summary>
		public ThemesPersistence( IMxpInternalPersistenceServices services ) : base( services.Document )
		{
			_services = services;
		}

		/// <summary>
		/// With no services, modifiers get no "id" attribute, and style savers are passed a null
		/// _services.
		/// </summary>
		public ThemesPersistence( XmlDocument doc ) : base( doc )
		{
		}
		#endregion constructors

		#region Ranged themes and Ranged label themes

		/// <summary>
		/// Plain ranged theme. The false flag selects the non-label tags and full composite styles
		/// for the base, bin and all-others elements.
		/// </summary>
		internal void AttachRangedThemeSettings( System.Xml.XmlElement elTheme, RangedTheme theme)
		{
			AttachRangedThemeSettings(elTheme, theme, false);
		}

		/// <summary>
		/// Label variant. The true flag writes label properties instead of composite styles and
		/// switches every tag to its label form.
		/// </summary>
		internal void AttachRangedLabelThemeSettings(System.Xml.XmlElement elTheme, RangedLabelTheme theme)
		{
			AttachRangedThemeSettings(elTheme, theme, true);
		}

		/// <summary>
		/// Place an override on the legend row text
		/// </summary>
		/// <param name="elParent">element to append this row override to</param>
		/// <param name="legendRow">Legend row to check for override</param>
		private void AttachLegendRowOverride(System.Xml.XmlElement elParent, ILegendRow legendRow)
		{
			// Reads VisibleInternal from the concrete ThemeLegendRow rather than
			// ILegendRow.Visible. An override element is written only for a row with manual text
			// or a hidden row, so a default row adds nothing to the parent.
			ThemeLegendRow themeLegendRow = legendRow as ThemeLegendRow;
			if ((legendRow.Manual) || (!themeLegendRow.VisibleInternal))
			{
				// legendRow has overrides so create it
				System.Xml.XmlElement elLegendRow = CreateElement(tagLegendRowOverride);
				
				// The visible attribute is written only when the row is hidden, so its absence
				// means the row is shown.
				if (!themeLegendRow.VisibleInternal)
					elLegendRow.SetAttribute(attrVisible, "false");

				// Manual rows carry their replacement text in a Text child. Non-manual rows keep
				// whatever text the theme generates.
				if (legendRow.Manual)
				{
					System.Xml.XmlElement elText = CreateElement(tagText);
					elText.InnerText = legendRow.Text;
					elLegendRow.AppendChild(elText);
				}

				elParent.AppendChild(elLegendRow);

			}
		}

		/// <summary>
		/// Place an override on the legend row text
		/// </summary>
		/// <param name="elParent">element to append this row override to</param>
		/// <param name="legendRow">Legend row to check for override</param>
		private void AttachSymbolLegendRowOverride(System.Xml.XmlElement elParent, ILegendRow legendRow, int iRow)
		{
			// Same rule as AttachLegendRowOverride, but it uses the interface's Visible flag and
			// stamps each override with the position of the row it belongs to.
			if ((legendRow.Manual) || (!legendRow.Visible))
			{
				// legendRow has overrides so create it
				System.Xml.XmlElement elLegendRow = CreateElement(tagSymbolLegendRowOverride);
				if (!legendRow.Visible)
					elLegendRow.SetAttribute(attrVisible, legendRow.Visible?"true":"false");

				if (legendRow.Manual)
				{
					System.Xml.XmlElement elText = CreateElement(tagText);
					elText.InnerText = legendRow.Text;
					elLegendRow.AppendChild(elText);
				}

				// The row id is 1-based. For example, the third legend row (iRow 2) is written
				// with a row id of "3".
				elLegendRow.SetAttribute(attrRowID,XmlConvert.ToString(iRow+1));
				elParent.AppendChild(elLegendRow);

			}

		}


		/// <summary>
		/// build dom for label theme styles
		/// </summary>
		/// <param name="style">label theme style</param>
		private XmlElement SaveCompositeStyleAsLabelProperties(CompositeStyle style)
		{
			// nothing to save!
			if (style == null || style.TextStyle == null)
				return null;


			// Returns null when there is no style or no text style, and also when neither a font
			// nor a callout line yields any XML. Callers test for null before appending.
			XmlElement elProps = CreateElement(tagLabelProperties);

			// in case callout line or text is missing
			XmlElement elLabelText = CreateElement(tagLabelText);
			// The font element is nested as LabelProperties > LabelText > BaseLabelStyle > font,
			// and this chain is appended only when a font element was produced.
			XmlElement elBaseLabelStyle = CreateElement(tagBaseLabelStyle);

			// The LabelProperties tag has to contain either a Text or a Callout tag.
			XmlElement elFontStyle = SaveFontStyle(style.TextStyle.Font, elBaseLabelStyle);
			// If SaveFontStyle returns null, the LabelText branch is left out entirely and only a
			// callout can keep elProps alive.
			if (elFontStyle != null)
			{
				elBaseLabelStyle.AppendChild(elFontStyle);
				elLabelText.AppendChild(elBaseLabelStyle);
				elProps.AppendChild(elLabelText);
			}

			// A callout is written only when the text style has a callout line and SaveLineStyle
			// turns it into an element.
			if (style.TextStyle.CalloutLine != null)
			{
				XmlElement elStroke = SaveLineStyle(style.TextStyle.CalloutLine);
				if (elStroke != null)
				{
					XmlElement elCallout = CreateElement(tagLabelCallout);
					// ImportNode makes a deep copy owned by elCallout's document. AppendChild
					// requires that if the stroke element was created in another document.
					elCallout.AppendChild(elCallout.OwnerDocument.ImportNode(elStroke, true));
					elProps.AppendChild(elCallout);
				}
			}

			// no children, don't save this element!
			if (!elProps.HasChildNodes)
				return null;

			// At this point elProps holds a LabelText, a callout, or both.
			return elProps;
		}

		/// <summary>
		/// A style applied uniformly to all stylable data features independent of the data values
		/// </summary>
		private void AttachModifierThemeBaseStyleSettings(System.Xml.XmlElement elTheme, IModifierTheme theme, bool bLabelTheme)
		{
			// base label style
			System.Xml.XmlElement elBaseStyle = null;

			// The tag depends on two things: the label flag, and whether the theme implements
			// IRangedTheme. That gives four possible base-style tags, two for ranged and two for
			// individual-value themes.
			if(bLabelTheme)
				elBaseStyle = CreateElement( (theme as IRangedTheme)!=null?(tagRangeLabelThemeBaseStyle):(tagIndividualValueBaseLabelProperties));
			else
				elBaseStyle = CreateElement((theme as IRangedTheme)!=null?(tagRangeThemeBaseStyle):(tagIndividualValueBaseStyle));

			// Color, Size and All map to attribute values. Any other StylePart writes no
			// applyStylePart attribute.
			switch(theme.ApplyStylePart)
			{
				case StylePart.Color:
				{
					SetAttribute(elBaseStyle, attrApplyStylePart,"color");
					break;
				}

				case StylePart.Size:
				{
					SetAttribute(elBaseStyle, attrApplyStylePart,"size");;
					break;
				}

				case StylePart.All:
				{
					SetAttribute(elBaseStyle, attrApplyStylePart,valAll);
					break;
				}
				default:
					break;
			}

			// There is one base style for range theme labels
			// as well as in each range.
			if(bLabelTheme)
			{
				// For label themes the base may be written with no label properties when the model
				// style has no usable text or callout.
				XmlElement elLabelProps = this.SaveCompositeStyleAsLabelProperties( theme.ModelStyle );
				if( elLabelProps != null )
					elBaseStyle.AppendChild(elLabelProps);
			}
			else
			{
				// only one regular style for the base so create it here.
				elBaseStyle.AppendChild(this.SaveCompositeStyle(_services, theme.ModelStyle, elBaseStyle) );
			}

			// The base style element always follows the expression element already appended by the
			// caller.
			elTheme.AppendChild(elBaseStyle);
		}


		/// <summary>
		/// Attach the meta information about the ranged and label ranged theme
		/// </summary>
		private void AttachRangedThemeSettings(System.Xml.XmlElement elTheme, IRangedTheme theme,bool bLabelTheme)
		{
			// bin and elem are reused: elem first holds the value expression, and later the
			// quantile expression.
			ModifierThemeBin bin = null;
			XmlElement elem = null;
			string strRangeType = null;

			// The theme must be a RangedLabelTheme when bLabelTheme is true and a RangedTheme
			// otherwise. The cast throws InvalidCastException for any other implementation.
			MIDbType dataType = bLabelTheme?(((RangedLabelTheme)theme).ExpressionType):(((RangedTheme)theme).ExpressionType);
			
			// The expression's data type picks both the range element tag used for every bin and
			// the type handed to the expression saver. Numeric expressions also carry the theme's
			// numeric-null settings.
			switch(dataType)
			{
				case MIDbType.Date:
				{
					strRangeType = tagDateRange;
					elem = SaveTeltaTroExpression(theme.Table, tagRangeValueExpression, theme.Expression, typeof(TeltaTro.Data.Date));
					break;
				}
				case MIDbType.DateTime:
				{
					strRangeType = tagDateTimeRange;
					elem = SaveTeltaTroExpression(theme.Table, tagRangeValueExpression, theme.Expression, typeof(System.DateTime));
					break;
				}
				case MIDbType.Time:
				{
					strRangeType = tagTimeRange;
					elem = SaveTeltaTroExpression(theme.Table, tagRangeValueExpression, theme.Expression, typeof(TeltaTro.Data.Time));
					break;
				}
				default:
				{
					// all the rest should work as doubles
					strRangeType = tagNumericRange;
					elem = SaveTeltaTroExpression(theme.Table, tagRangeValueExpression, theme.Expression, theme.HasNumericNull, theme.NumericNull);
					break;
				}
			}

			elTheme.AppendChild(elem);

			// The base style is placed after the value expression and before the bin set.
			AttachModifierThemeBaseStyleSettings(elTheme, theme, bLabelTheme);

			XmlElement elRangeBins = CreateElement( bLabelTheme?(tagLabelRangeThemeBinSet):(tagRangeThemeBinSet));	

			for(int i =0; i < theme.Bins.Count; i++)
			{

				bin = theme.Bins[i];
				
				XmlElement elBin = CreateElement( bLabelTheme?(tagLabelRangeThemeBin):(tagRangeThemeBin));
				XmlElement elMin = CreateElement(strRangeType);
				// Every range includes its minimum, but only the last bin includes its maximum, so
				// a shared boundary belongs to the upper bin. With three bins, bins 0 and 1 get
				// maxInclusive false and bin 2 gets true.
				SetAttribute( elMin, attrMinInclusive, true);
				SetAttribute( elMin, attrMaxInclusive, i == theme.Bins.Count - 1);


				switch(dataType)
				{
					case MIDbType.Date:
					{
						System.DateTime dtMin = Object2DateTime(bin.Min);
						System.DateTime dtMax = Object2DateTime(bin.Max);

						// One element holds both limits separated by a space. For example, a
						// numeric bin from 0 to 10 is written as "0 10", and dates use the shared
						// dateFormat.
						elMin.InnerText = XmlConvert.ToString( dtMin, dateFormat) +  " " + XmlConvert.ToString( dtMax, dateFormat);
						break;
					}
					case MIDbType.DateTime:
					{
						System.DateTime dtMin = Object2DateTime(bin.Min);
						System.DateTime dtMax = Object2DateTime(bin.Max);
						// Unspecified mode writes the DateTime without any time-zone offset.
						elMin.InnerText = XmlConvert.ToString( dtMin, XmlDateTimeSerializationMode.Unspecified) + " " + XmlConvert.ToString( dtMax, XmlDateTimeSerializationMode.Unspecified);
						break;
					}
					case MIDbType.Time:
					{
						System.DateTime dtMin = Object2DateTime(bin.Min);
						System.DateTime dtMax = Object2DateTime(bin.Max);
						elMin.InnerText = XmlConvert.ToString( dtMin, timeFormat) + " " + XmlConvert.ToString( dtMax, timeFormat);
						break;
					}
					default:
					{
						// all the rest should work as doubles
						double dMin = (double)bin.Min;
						double dMax = (double)bin.Max;
						elMin.InnerText = XmlConvert.ToString( dMin) + " " + XmlConvert.ToString( dMax);
						break;
					}
				}

				elBin.AppendChild(elMin);

				if(bLabelTheme)
				{
					XmlElement elLabelStyle = this.SaveCompositeStyleAsLabelProperties(bin.Style);
					if(elLabelStyle != null)
						elBin.AppendChild(elLabelStyle);
				}
				else
					elBin.AppendChild(this.SaveCompositeStyle(_services, bin.Style, elBin));

				// A legend override, if any, follows the bin's style inside the bin element.
				AttachLegendRowOverride(elBin, bin.LegendRow);

				elRangeBins.AppendChild(elBin);

			}

			// The bin set is attached before the all-others element is added. Since it is the same
			// node, the all-others element still ends up inside it.
			elTheme.AppendChild(elRangeBins);

			// save allOthersBinStyle
			XmlElement elOthers = null;
			if(bLabelTheme)
			{
				elOthers = CreateElement(tagAllOthersLabelProperties);
				XmlElement elLabelProps = this.SaveCompositeStyleAsLabelProperties(theme.AllOthersBin.Style );
				if(elLabelProps != null)
					elOthers.AppendChild( elLabelProps );

			}
			else
			{
				elOthers = CreateElement(tagAllOthersBinStyle);
				elOthers.AppendChild(this.SaveCompositeStyle(_services, theme.AllOthersBin.Style, elOthers));
			}

			// The all-others style is always the last child of the bin set, after every value bin.
			elRangeBins.AppendChild(elOthers);

			// Custom ranges store their limits only in the bins. Computed distributions also
			// record how the ranges were derived so they can be recomputed.
			if (theme.Distribution != DistributionMethod.CustomRanges)
			{
				XmlElement elConstraints = CreateElement(tagRangeThemeBinValueConstraints);
				
				XmlElement elem1 =null;
				// A distribution not listed here leaves elem1 null, so the constraints are written
				// without a spread method.
				switch (theme.Distribution)
				{
					case DistributionMethod.EqualCountPerRange:
						elem1 = NewElement(tagRangeSpreadMethod, valRangedDistrMethodEqualCount);
						break;
					case DistributionMethod.EqualRangeSize:
						elem1 = NewElement(tagRangeSpreadMethod, valRangedDistrMethodEqualRange);
						break;
					case DistributionMethod.NaturalBreak:
						elem1 = NewElement(tagRangeSpreadMethod, valRangedDistrMethodNaturalBreak);
						break;
					case DistributionMethod.StandardDeviation:
						elem1 = NewElement(tagRangeSpreadMethod, valRangedDistrMethodStdDev);
						break;
					case DistributionMethod.BIQuantile:
						elem1 = NewElement(tagRangeSpreadMethod, valRangedDistrMethodBiQuantile);
						break;
				}

				if (elem1 != null)
				{
					SetAttribute(elem1, attrAllowEmptyRanges, theme.AllowEmptyRanges);
					elConstraints.AppendChild(elem1);
				}

				// A RoundBy of 0 is written as "none". Any other value is written as a number, for
				// example 5 becomes "5".
				elConstraints.AppendChild(NewElement(tagRangedRoundTo, theme.RoundBy == 0?"none":XmlConvert.ToString(theme.RoundBy)));

				// save the quantile expression whenever it is set so it is not lost
				// when the theme is read back and applied.
				
				if(theme.QuantileExpression != null)
				{
					// dataType is reassigned to the quantile expression's type. Only Date gets a
					// DateTime-typed expression, and every other type is saved as numeric with no
					// numeric null.
					dataType = bLabelTheme?(((RangedLabelTheme)theme).QuantileExpressionType):(((RangedTheme)theme).QuantileExpressionType);
					if (dataType == MIDbType.Date)
						elem = SaveTeltaTroExpression(theme.Table, tagQuantileExpression, theme.QuantileExpression, typeof(System.DateTime));
					else
						elem = SaveTeltaTroExpression(theme.Table, tagQuantileExpression, theme.QuantileExpression, false, 0.0);

					elConstraints.AppendChild(elem);
				}

				// The custom limits marker is written only when the user fixed the minimum and
				// maximum.
				if (theme.UserDefinedMinMax)
					elConstraints.AppendChild(NewElement(tagCustomRangeLimits, valCustomMinMax));

				elTheme.AppendChild(elConstraints);

			}

			// Style constraints are written for every ranged theme, whatever its distribution
			// method.
			XmlElement elStyleConstraints = CreateElement(tagStyleConstraints);
			// A SpreadBy value other than None, Color or Size writes no spread attribute.
			switch (theme.SpreadBy)
			{
				case SpreadByPart.None:
					SetAttribute(elStyleConstraints, attrStyleSpreadBy,"none");
					break;
				case SpreadByPart.Color:
					SetAttribute(elStyleConstraints, attrStyleSpreadBy, "color");
					break;
				case SpreadByPart.Size:
					SetAttribute(elStyleConstraints, attrStyleSpreadBy, "size");
					break;
			}



			// Any ColorSpreadMethod other than Hsv is written as "rgb".
			elStyleConstraints.AppendChild(NewElement(tagStyleColorSpreadMethod, theme.ColorSpreadBy == ColorSpreadMethod.Hsv?"hsv":"rgb"));

			if (theme.Inflected)
			{
				XmlElement elInflection = CreateElement(tagStyleSpreadInflection);
				// The inflection index is stored 1-based. For example, an InflectionIndex of 2 is
				// written as 3.
				SetAttribute(elInflection, attrIndex, theme.InflectionIndex + 1);
				SetAttribute(elInflection, "color", ColorToString(theme.InflectionColor));
				elStyleConstraints.AppendChild(elInflection);
			}

			// A SizeSpreadBy value outside Log, Sqrt and Constant writes no size spread element.
			switch (theme.SizeSpreadBy)
			{
				case SizeSpreadMethod.Log:
					elStyleConstraints.AppendChild(NewElement(tagStyleSizeSpreadMethod, valLog));
					break;
				case SizeSpreadMethod.Sqrt:
					elStyleConstraints.AppendChild(NewElement(tagStyleSizeSpreadMethod, valSqrt));
					break;
				case SizeSpreadMethod.Constant:
					elStyleConstraints.AppendChild(NewElement(tagStyleSizeSpreadMethod, valConst));
					break;
			}


			elTheme.AppendChild(elStyleConstraints);

		}

		/// <summary>
		/// Returns a xml element that represents the ranged theme.
		/// </summary>
		/// <param name="theme">The ranged theme</param>
		/// <param name="alias">The map alias that the theme resides in</param>
		internal System.Xml.XmlElement SaveRangedTheme(RangedTheme theme, string alias)
		{
			System.Xml.XmlElement elTheme;

			elTheme = CreateElement(tagRangedTheme);

			// Common modifier attributes, including the id, are set before any theme-specific
			// children.
			AttachFeatureStyleModifierSettings(elTheme, theme);

			AttachRangedThemeSettings(elTheme, theme);
 
			return elTheme;
		}

		#endregion Ranged & Label Ranged themes

		#region Individual value themes and conditional themes
		internal void AttachIndividualValueThemeSettings( System.Xml.XmlElement elTheme, IndividualValueTheme theme)
		{
			AttachIndividualValueThemeSettings(elTheme, theme, false);
		}

		internal void AttachIndividualValueLabelThemeSettings(System.Xml.XmlElement elTheme, IndividualValueLabelTheme theme)
		{
			AttachIndividualValueThemeSettings(elTheme, theme, true);
		}


		/// <summary>
		/// Shared by the plain and label individual-value themes. Here the bins go straight into a
		/// single bin set element rather than into range elements.
		/// </summary>
		private void AttachIndividualValueThemeSettings(System.Xml.XmlElement elTheme, IModifierTheme theme,bool bLabelTheme)
		{
			ModifierThemeBin bin = null;
			string strValueType = null;
			XmlElement elValue = CreateElement(bLabelTheme?(tagLabelIndividualValueBinSet):(tagIndividualValueBinSet));

			// As with ranged themes, the theme must be an IndividualValueLabelTheme when
			// bLabelTheme is true and an IndividualValueTheme otherwise, or the cast throws.
			MIDbType dataType = bLabelTheme?(((IndividualValueLabelTheme)theme).ExpressionType):(((IndividualValueTheme)theme).ExpressionType);

			XmlElement elem = null;
			// The expression's type picks the value tag written for every bin and the typed
			// expression saver call. Strings and Booleans get their own tags, and unlisted types
			// fall back to numeric.
			switch(dataType)
			{
				case MIDbType.String:
				{
					strValueType = tagStringValue;
					bool bAllowEmptyStrings = false;
					if((theme as IndividualValueTheme)!=null)
					{
						if (!((IndividualValueTheme)theme).AllowEmptyString){
							bAllowEmptyStrings = true;
						}
					}

					if((theme as IndividualValueLabelTheme)!=null)
					{
						if (!((IndividualValueLabelTheme)theme).AllowEmptyString){
							bAllowEmptyStrings = true;
						}						
					}
					elem = SaveTeltaTroExpression(theme.Table, tagIndividualValueExpression, theme.Expression,bAllowEmptyStrings);
					break;
				}
				case MIDbType.Date:
				{
					strValueType = tagDateValue;
					elem = SaveTeltaTroExpression(theme.Table, tagIndividualValueExpression, theme.Expression, typeof(TeltaTro.Data.Date));
					break;
				}
				case MIDbType.DateTime:
				{
					strValueType = tagDateTimeValue;
					elem = SaveTeltaTroExpression(theme.Table, tagIndividualValueExpression, theme.Expression, typeof(System.DateTime));
					break;
				}
				case MIDbType.Time:
				{
					strValueType = tagTimeValue;
					elem = SaveTeltaTroExpression(theme.Table, tagIndividualValueExpression, theme.Expression, typeof(TeltaTro.Data.Time));
					break;
				}
				case MIDbType.Boolean:
				{
					strValueType = tagBooleanValue;
					elem = SaveTeltaTroExpression(theme.Table, tagIndividualValueExpression, theme.Expression, typeof(bool));
					break;
				}
				default:
				{
					// all the rest should work as doubles
					strValueType = tagNumericValue;
					elem = SaveTeltaTroExpression(theme.Table, tagIndividualValueExpression, theme.Expression, theme.HasNumericNull, theme.NumericNull);
					break;
				}
			}

			elTheme.AppendChild(elem);

			// The base style follows the expression, matching the order used for ranged themes.
			AttachModifierThemeBaseStyleSettings(elTheme, theme, bLabelTheme);


			for(int i =0; i < theme.Bins.Count; i++)
			{
			
				bin = theme.Bins[i];
				
				XmlElement elBin = CreateElement(bLabelTheme?(tagLabelIndividualValueBin):(tagIndividualValueBin));

				XmlElement elVal = CreateElement(strValueType);

				switch(dataType)
				{
					case MIDbType.String:
					{
						// String bins are written with the value's ToString text.
						elVal.InnerText = bin.Value.ToString();
						break;
					}
					case MIDbType.Date:
					{
						System.DateTime dt = Object2DateTime(bin.Value);
						elVal.InnerText = XmlConvert.ToString(dt,dateFormat);
						break;
					}
					case MIDbType.DateTime:
					{
						System.DateTime dt = Object2DateTime(bin.Value);
						elVal.InnerText = XmlConvert.ToString(dt, XmlDateTimeSerializationMode.Unspecified);
						break;
					}
					case MIDbType.Time:
					{
						System.DateTime dt = Object2DateTime(bin.Value);
						elVal.InnerText = XmlConvert.ToString(dt,timeFormat);
						break;
					}
					case MIDbType.Boolean:
					{
						// Boolean bins must hold a boxed bool, which XmlConvert writes as "true"
						// or "false".
						bool b = (bool)bin.Value;
						elVal.InnerText = XmlConvert.ToString(b);
						break;
					}
					default:
					{
						// all the rest should work as doubles
						double val = (double)bin.Value;
						elVal.InnerText = XmlConvert.ToString( val);
						break;
					}
				}
				
				elBin.AppendChild(elVal);

				if(bLabelTheme)
				{
					XmlElement elLabelStyle = this.SaveCompositeStyleAsLabelProperties(bin.Style);
					if(elLabelStyle != null)
						elBin.AppendChild(elLabelStyle);
				}
				else
					elBin.AppendChild(this.SaveCompositeStyle(_services, bin.Style, elBin));


				// A legend override, if any, is placed after the bin's value and style.
				AttachLegendRowOverride(elBin, bin.LegendRow);

				elValue.AppendChild(elBin);

			}

			XmlElement elOthers = null;
			if(bLabelTheme)
			{
				elOthers = CreateElement(tagAllOthersLabelProperties);
				XmlElement elLabelProps = this.SaveCompositeStyleAsLabelProperties(theme.AllOthersBin.Style );
				if(elLabelProps != null)
					elOthers.AppendChild( elLabelProps );

			}
			else
			{
				elOthers = CreateElement(tagAllOthersBinStyle);
				elOthers.AppendChild(this.SaveCompositeStyle(_services, theme.AllOthersBin.Style, elOthers));
			}

			// As in ranged themes, the all-others element is the last child of the bin set.
			elValue.AppendChild(elOthers);

			elTheme.AppendChild(elValue);
		}

		internal System.Xml.XmlElement SaveIndividualValueTheme(IndividualValueTheme theme, string alias)
		{
			System.Xml.XmlElement elTheme = CreateElement(tagIndividualValueTheme);

			AttachFeatureStyleModifierSettings(elTheme, theme);

			AttachIndividualValueThemeSettings(elTheme, theme);

			return elTheme;
		}

		/// <summary>
		/// Shared by every FeatureStyleModifier saver. It must run before the theme-specific
		/// children so the id exists when related modifiers are saved.
		/// </summary>
		private void AttachFeatureStyleModifierSettings(XmlElement elModifier, FeatureStyleModifier modifier)
		{
			if( _services != null )
			{
				// get an ID for this modifier and add it to the dictionary for SubModifiers to use it.
				string  strID = _services.GetNextID();
				// The same modifier object maps to this id, so later lookups by object find it.
				_services.Dictionary.Add(modifier, strID);
				elModifier.SetAttribute("id",strID);

			}
			// Name and alias are always written, whether or not services are present.
			elModifier.SetAttribute(attrName, modifier.Name);
			elModifier.SetAttribute(attrAlias, modifier.Alias);
			
			// save visibility constraint, maybe we want to save if it does not have it also
			// optional since missing implies true
			SaveVisibilityConstraint(elModifier, modifier);
		}

		#endregion Individual value & Conditional themes

		#region Dot Density themes

		internal System.Xml.XmlElement SaveDotDensityTheme(DotDensityTheme theme, string alias)
		{
			System.Xml.XmlElement elTheme = CreateElement(tagDotDensityTheme);

			AttachFeatureStyleModifierSettings(elTheme, theme);


			// The dot value expression is saved as numeric with no numeric-null value.
			System.Xml.XmlElement elDataExpr = SaveTeltaTroExpression(theme.Table, tagDotDensityValueExpr, theme.Expression, false, 0.0);
			elTheme.AppendChild(elDataExpr);

			XmlElement elValuePerDot = CreateElement(tagValuePerDot);
			// ValuePerDot is written as a separate element so the dot count can be derived from
			// the data value on reading.
			elValuePerDot.InnerText = XmlConvert.ToString(theme.ValuePerDot);
			elTheme.AppendChild(elValuePerDot);

			XmlElement elDotStyle = CreateElement(tagDotStyle);
			// The dot style is built here from the theme's colour and size rather than stored on
			// the theme. Large maps to 4 and every other size maps to 1.
			SimpleVectorPointStyle pointStyle = 
				new SimpleVectorPointStyle(34,theme.DotColor, theme.DotSize==DotDensitySize.Large?4:1);

			elDotStyle.AppendChild(this.SavePointStyle(pointStyle,elDotStyle));

			elTheme.AppendChild(elDotStyle);

			// The dot density legend override goes directly on the theme element, after the dot
			// style.
			AttachLegendRowOverride(elTheme, theme.LegendRow);
			
			return elTheme;
		}

		#endregion Dot Density Themes

		#region FeatureOverrideStyleModifier
		

		internal System.Xml.XmlElement SaveFeatureOverrideStyleModifier(FeatureOverrideStyleModifier modifier, string alias)
		{
			System.Xml.XmlElement elTheme = CreateElement(tagFeatureOverrideStyleModifier);

			AttachFeatureStyleModifierSettings(elTheme, modifier);

			// The merge attribute is true when OverrideType is Apply and false for other override
			// types.
			SetAttribute(elTheme, attrMergeStyle, modifier.OverrideType == OverrideStyleType.Apply, true);

			// save the composite style
			elTheme.AppendChild(this.SaveCompositeStyle(_services, modifier.Style, elTheme));
			
			return elTheme;
		}
		#endregion FeatureOverrideStyleModifier

		#region FeatureStyleModifiers
		/// <summary>
		/// save FeatureStyle Modifiers sub-elements
		/// </summary>
		/// <param name="elList">XmlElement to append the children to</param>
		/// <param name="featureLayer">FeatureLayer to pull them from</param>
		internal void SaveFeatureStyleModifiers( XmlElement elList, FeatureLayer featureLayer)
		{
			// Each modifier is dispatched on its runtime type to the matching saver, and the
			// resulting element is appended in the layer's modifier order.
			foreach(FeatureStyleModifier modifier in featureLayer.Modifiers)
			{
				XmlElement elTheme = null;
				if(modifier is RangedTheme)
				{
					RangedTheme rt = modifier as RangedTheme;
					elTheme = this.SaveRangedTheme(rt, modifier.Alias);
				}
				else if(modifier is IndividualValueTheme)
				{
					IndividualValueTheme ivt = modifier as IndividualValueTheme;
					elTheme = this.SaveIndividualValueTheme(ivt,modifier.Alias);
				}
				else if(modifier is DotDensityTheme)
				{
					DotDensityTheme dt = modifier as DotDensityTheme;
					elTheme = this.SaveDotDensityTheme(dt,modifier.Alias);
				}
				else if (modifier is FeatureOverrideStyleModifier)
				{
					FeatureOverrideStyleModifier osr = modifier as FeatureOverrideStyleModifier;
					elTheme = this.SaveFeatureOverrideStyleModifier(osr, modifier.Alias);
				}

				elList.AppendChild(elTheme);

			}
		}

		#endregion FeatureStyleModifiers

		#region ObjectThemes

		/// <summary>
		/// A GraduateSizeBy value other than SquareRoot, Constant or Log yields an empty string.
		/// </summary>
		private string GraduateSizeByString(GraduateSizeBy graduateSizeBy)
		{
			string val = "";

			switch(graduateSizeBy)
			{
				case GraduateSizeBy.SquareRoot:
					val = valSqrt;
					break;
				case GraduateSizeBy.Constant:
					val = valConst;
					break;
				case GraduateSizeBy.Log:
					val = valLog;
					break;
			}

			return val;
		}

		/// <summary>
		/// attach multivar theme categories
		/// </summary>
		private void AttachMultiVarCategories(System.Xml.XmlElement elTheme, MultiVariableTheme theme)
		{
			
			// Bar and pie themes share this layout and differ only in tag names.
			bool bBarTheme = theme is BarTheme;

			XmlElement elCategories = CreateElement(bBarTheme?(tagBarDefinitionList):(tagPieDefinitionList));

			for(int i =0; i < theme.Categories.Count; i++)
			{
				XmlElement elBarDefinition = CreateElement(bBarTheme?(tagBarDefinition):(tagPieDefinition));

				// Category expressions use the overload with no tag name and carry the theme's
				// numeric-null settings.
				XmlElement elExpr = SaveTeltaTroExpression(theme.Table, theme.Categories[i].Expression, theme.HasNumericNull, theme.NumericNull);

				elBarDefinition.AppendChild(elExpr);

				// Each category's area style combines the theme's shared border line with that
				// category's own fill.
				AreaStyle style = new AreaStyle(theme.BorderLineStyle, theme.Categories[i].FillStyle);

				elBarDefinition.AppendChild(this.SaveAreaStyle(_services, style, elBarDefinition));

				AttachLegendRowOverride(elBarDefinition, theme.Categories[i].LegendRow);

				elCategories.AppendChild(elBarDefinition);
			}
			
			elTheme.AppendChild(elCategories);
		}

		/// <summary>
		/// attach multivar theme meta-info
		/// </summary>

		private void AttachMultiVarThemeSettings(System.Xml.XmlElement elTheme, MultiVariableTheme theme)
		{
			// Same id registration as AttachFeatureStyleModifierSettings, done here because
			// multivariable themes don't go through that method.
			if( _services != null )
			{
				// get an ID for this theme and add it to the dictionary for SubModifiers to use it.
				string  strID = _services.GetNextID();
				_services.Dictionary.Add(theme, strID);
				elTheme.SetAttribute("id",strID);

			}


			// attach alignment stuff
			

			XmlElement elAlignment = CreateElement(tagAlignment);
			XmlElement elHorzAlign = CreateElement(tagHorizontalAlignment);
			XmlElement elVertAlign = CreateElement(tagVerticalAlignment);

			// The written alignment mirrors the orientation. For example, TopLeft is written as
			// horizontal Right and vertical Bottom, and CenterRight as Left and Center. An
			// unlisted orientation leaves both elements empty.
			switch(theme.Orientation)
			{
				case Orientation.TopLeft:
				{
					elHorzAlign.InnerText = valRight;
					elVertAlign.InnerText = valBottom;
					break;
				}

				case Orientation.BottomLeft:
				{
					elHorzAlign.InnerText = valRight;
					elVertAlign.InnerText = valTop;
					break;
				}
				case Orientation.CenterLeft:
				{
					elHorzAlign.InnerText = valRight;
					elVertAlign.InnerText = valCenter;
					break;
				}
				case Orientation.TopRight:
				{
					elHorzAlign.InnerText = valLeft;
					elVertAlign.InnerText = valBottom;
					break;
				}
				case Orientation.BottomRight:
				{
					elHorzAlign.InnerText = valLeft;
					elVertAlign.InnerText = valTop;
					break;
				}
				case Orientation.CenterRight:
				{
					elHorzAlign.InnerText = valLeft;
					elVertAlign.InnerText = valCenter;
					break;
				}
				case Orientation.TopCenter:
				{
					elHorzAlign.InnerText = valCenter;
					elVertAlign.InnerText = valBottom;
					break;
				}
				case Orientation.BottomCenter:
				{
					elHorzAlign.InnerText = valCenter;
					elVertAlign.InnerText = valTop;
					break;
				}
				case Orientation.CenterCenter:
				{
					elHorzAlign.InnerText = valCenter;
					elVertAlign.InnerText = valCenter;
					break;
				}
			}
			
			elAlignment.AppendChild(elHorzAlign);
			elAlignment.AppendChild(elVertAlign);

			elTheme.AppendChild(elAlignment);
			
			bool bBarTheme = theme is BarTheme;

			XmlElement elBaseSize = CreateElement(bBarTheme?(tagBarBaseSize):(tagPieBaseSize));
			// Multivariable themes always scale with the map, anchored at the scale recorded when
			// the theme was built.
			SetAttribute(elBaseSize, attrUseScale, true);
			XmlElement elMapScale = NewElement(tagMapScale, XmlConvert.ToString(theme.ScaleAtConstructionTime));
			elBaseSize.AppendChild(elMapScale);
			XmlElement elValueAtSize = NewElement(tagDataValueAtSize, XmlConvert.ToString(theme.DataValueAtSize));
			elBaseSize.AppendChild(elValueAtSize);

			if(bBarTheme)
			{
				BarTheme barTheme = theme as BarTheme;
				// Bars record both height and width, each with its own final flag, while pies
				// record only a diameter.
				elBaseSize.AppendChild(this.SavePaperSize("Height",barTheme.Size, false));
				elBaseSize.AppendChild(this.SavePaperSize("Width",barTheme.Width, true));
			}
			else
			{
				PieTheme pieTheme = theme as PieTheme;
				elBaseSize.AppendChild(this.SavePaperSize(tagDiameter,pieTheme.Size, false));
			}

			// The graduation method goes inside the base size, after the paper sizes.
			elBaseSize.AppendChild(NewElement(bBarTheme?(tagBarGraduation):(tagPieGraduation), GraduateSizeByString(theme.GraduateSizeBy)));

			elTheme.AppendChild(elBaseSize);

		}

		/// <summary>
		/// Determine the angle that the bar baseline is drawn at.
		/// </summary>
		private double BarBaselineAngle(BarTheme theme)
		{
			// Left orientations give 90 degrees, right ones give -90, TopCenter and CenterCenter
			// give 0, and BottomCenter gives 180. Anything else falls back to 0.
			switch(theme.Orientation)
			{
				case Orientation.TopLeft:
				{
					return 90;
				}

				case Orientation.BottomLeft:
				{
					return 90;
				}
				case Orientation.CenterLeft:
				{
					return 90;
				}
				case Orientation.TopRight:
				{
					return -90;
				}
				case Orientation.BottomRight:
				{
					return -90;
				}
				case Orientation.CenterRight:
				{
					return -90;
				}
				case Orientation.TopCenter:
				{
					return 0;
				}
				case Orientation.BottomCenter:
				{
					return 180;
				}
				case Orientation.CenterCenter:
				{
					return 0;
				}
			}
			return 0;
		}

		/// <summary>
		/// Determine how the bars get place if the theme is side-by-side.
		/// </summary>
		private string SideBySideBarOrder(BarTheme theme)
		{
			// Left orientations and BottomCenter order the bars right to left, and all the others
			// left to right. An unlisted orientation returns an empty string.
			switch(theme.Orientation)
			{
				case Orientation.TopLeft:
				{
					return valOrderRightToLeft;
				}

				case Orientation.BottomLeft:
				{
					return valOrderRightToLeft;
				}
				case Orientation.CenterLeft:
				{
					return valOrderRightToLeft;
				}
				case Orientation.TopRight:
				{
					return valOrderLeftToRight;
				}
				case Orientation.BottomRight:
				{
					return valOrderLeftToRight;
				}
				case Orientation.CenterRight:
				{
					return valOrderLeftToRight;
				}
				case Orientation.TopCenter:
				{
					return valOrderLeftToRight;
				}
				case Orientation.BottomCenter:
				{
					return valOrderRightToLeft;
				}
				case Orientation.CenterCenter:
				{
					return valOrderLeftToRight;
				}
			}
			return "";
		}
		
		/// <summary>
		/// build a bar theme
		/// </summary>
		/// <param name="theme">theme to build Dom for</param>
		/// <returns>XmlElement of theme</returns>
		internal System.Xml.XmlElement SaveBarTheme(BarTheme theme)
		{
			// Children are appended in this order: id, alignment and base size, then layout, frame
			// and categories.
			XmlElement elBarTheme = CreateElement(tagBarTheme);
			AttachMultiVarThemeSettings(elBarTheme, theme);
			XmlElement elBarLayout = CreateElement(tagBarLayout);

			// The baseline angle is derived from the orientation, not stored on the theme, and is
			// tagged with degree units.
			XmlElement elAngle= NewElement(tagBarBaselineAngle, XmlConvert.ToString(BarBaselineAngle(theme)));
			SetAttribute(elAngle, attrUOM, valDegreeUnits);
			elBarLayout.AppendChild(elAngle);
			// Stacked and side-by-side layouts are mutually exclusive, and each carries its own
			// sizing flag.
			if(theme.Stacked)
			{
				XmlElement elStacked = CreateElement(tagStackedBars);
				SetAttribute(elStacked, attrGraduatedSize, theme.GraduatedStacked);
				elBarLayout.AppendChild(elStacked);
			}
			else
			{
				XmlElement elSideBySide = CreateElement(tagSideBySideBars);
				SetAttribute(elSideBySide, attrIndependentSize, theme.IndependentScale);
				SetAttribute(elSideBySide, attrOrder, SideBySideBarOrder(theme));
				elBarLayout.AppendChild(elSideBySide);
			}
			
			//ChartEffect 
			XmlElement chartEffectElement;
			// ChartEffect None writes nothing. Any other value is written using the string from
			// GetValue.
			if (theme.ChartEffect != ChartEffectType.None)
			{
				chartEffectElement = NewElement(tagChartEffectType, theme.ChartEffect.GetValue());
				elBarLayout.AppendChild(chartEffectElement);
			}
			
			elBarTheme.AppendChild(elBarLayout);

			// the bar outline	
			XmlElement elBarOutline = CreateElement(tagBarFrame);
			// The frame's style is always saved, and only its visible attribute reflects whether
			// the bars are framed.
			SetAttribute(elBarOutline, attrVisible, theme.Framed);

			elBarOutline.AppendChild(this.SaveAreaStyle(_services, new AreaStyle(theme.BorderLineStyle, theme.FrameFillStyle), elBarOutline));

			elBarTheme.AppendChild(elBarOutline);


			AttachMultiVarCategories(elBarTheme, theme);

			return elBarTheme;	
		}

		/// <summary>
		/// Determine the start angle for a pie theme that is a half pie col.
		/// </summary>
		private double HalfPieStartAngle(PieTheme theme)
		{
			// For a half pie, the start angle comes from the orientation and the drawing
			// direction. For example, TopLeft gives -90 when clockwise and 90 when
			// counter-clockwise, and BottomCenter gives 0 or 180.
			switch(theme.Orientation)
			{
				case Orientation.TopLeft:
				{
					return (theme.Clockwise?-90:90);
				}

				case Orientation.BottomLeft:
				{
					return (theme.Clockwise?-90:90);
				}
				case Orientation.CenterLeft:
				{
					return (theme.Clockwise?-90:90);
				}
				case Orientation.TopRight:
				{
					return (theme.Clockwise?90:-90);
				}
				case Orientation.BottomRight:
				{
					return (theme.Clockwise?90:-90);
				}
				case Orientation.CenterRight:
				{
					return (theme.Clockwise?90:-90);
				}
				case Orientation.TopCenter:
				{
					return theme.Clockwise?180:0;
				}
				case Orientation.BottomCenter:
				{
					return theme.Clockwise?0:180;
				}
				case Orientation.CenterCenter:
				{
					return theme.Clockwise?180:0;
				}
			}
			return 0;
		}

		/// <summary>
		/// Build a pie theme
		/// </summary>
		private System.Xml.XmlElement SavePieTheme(PieTheme theme)
		{
			XmlElement elPieTheme = CreateElement(tagPieTheme);
			AttachMultiVarThemeSettings(elPieTheme, theme);
			XmlElement elPieLayout = CreateElement(tagPieLayout);

			SetAttribute(elPieLayout, attrGraduatedSize, theme.Graduated);

			XmlElement elAngle= null;
			// A full pie writes the theme's own StartAngle, while a half pie ignores it and uses
			// the derived angle.
			if( theme.Half )
				elAngle = NewElement(tagPieStartAngle, XmlConvert.ToString(HalfPieStartAngle(theme)));
			else
				elAngle = NewElement(tagPieStartAngle, XmlConvert.ToString(theme.StartAngle));


			SetAttribute(elAngle, attrUOM, valDegreeUnits);
			elPieLayout.AppendChild(elAngle);
			
			XmlElement elDirection = NewElement(tagPieDirection, theme.Clockwise?valClockwise:valCounterClockwise);
			elPieLayout.AppendChild(elDirection);

			// Half or full is written as its own element, separate from the start angle.
			XmlElement elPieArea = NewElement(tagPieArea, theme.Half?valHalf:valFull);
			elPieLayout.AppendChild(elPieArea);

			//ChartEffect 
			XmlElement chartEffectElement;
			if (theme.ChartEffect != ChartEffectType.None)
			{
				chartEffectElement = NewElement(tagChartEffectType, theme.ChartEffect.GetValue());
				elPieLayout.AppendChild(chartEffectElement);
			}
			
			elPieTheme.AppendChild(elPieLayout);

			AttachMultiVarCategories(elPieTheme, theme);


			return elPieTheme;	
		}

		/// <summary>
		/// Build a graduated symbol theme
		/// </summary>
		private System.Xml.XmlElement SaveGraduatedSymbolTheme(GraduatedSymbolTheme theme)
		{
			// Graduated symbol themes register an id the same way as multivariable themes.
			XmlElement elGradSymbolTheme = CreateElement(tagGradSymbolTheme);
			if( _services != null )
			{
				// get an ID for this theme and add it to the dictionary for SubModifiers to use it.
				string  strID = _services.GetNextID();
				_services.Dictionary.Add(theme, strID);
				elGradSymbolTheme.SetAttribute("id",strID);

			}


			// Alignment is always centre and centre, since symbols sit on the feature's point.
			XmlElement elAlignment = CreateElement(tagAlignment);
			elAlignment.AppendChild(NewElement(tagHorizontalAlignment, valCenter));
			elAlignment.AppendChild(NewElement(tagVerticalAlignment, valCenter));
			elGradSymbolTheme.AppendChild(elAlignment);

			XmlElement elBaseSize = CreateElement(tagGradSymbolBaseSize);
			// Symbol size doesn't follow the map scale, so the map scale is written as a fixed
			// "1.0".
			SetAttribute(elBaseSize, attrUseScale, false);
			elBaseSize.AppendChild(NewElement(tagMapScale, "1.0"));
			XmlElement elDataValueAtSize = CreateElement(tagDataValueAtSize);
			elDataValueAtSize.InnerText = XmlConvert.ToString(theme.DataValueAtSize);
			elBaseSize.AppendChild(elDataValueAtSize);
			// The single-argument SavePointStyle may return null. The element is imported into
			// this document before it is appended.
			XmlElement elPosSymbol = SavePointStyle(theme.PositiveSymbol);
			if (elPosSymbol != null)
			{
				XmlElement elem;
				elem = CreateElement(tagPositiveSymbol);
				elem.AppendChild(elem.OwnerDocument.ImportNode(elPosSymbol, true));
				elBaseSize.AppendChild(elem);
			}
			// elPosSymbol is reused for the negative symbol, which also carries whether negative
			// values are drawn.
			elPosSymbol = SavePointStyle(theme.NegativeSymbol);
			if (elPosSymbol != null)
			{
				XmlElement elem;
				elem = CreateElement(tagNegativeSymbol);
				SetAttribute(elem, attrVisible, theme.ShowNegativeSymbol);
				elem.AppendChild(elem.OwnerDocument.ImportNode(elPosSymbol, true));
				elBaseSize.AppendChild(elem);
			}
			elBaseSize.AppendChild(NewElement(tagSymbolGraduation, GraduateSizeByString(theme.GraduateSizeBy)));
			elGradSymbolTheme.AppendChild(elBaseSize);

			// write empty symbolLayout...
			XmlElement elSymbolLayout = CreateElement( tagSymbolLayout );
			// An empty symbol layout element is still written so the element sequence stays
			// complete.
			elGradSymbolTheme.AppendChild(elSymbolLayout);

			XmlElement elDataExpression = SaveTeltaTroExpression(theme.Table, theme.Expression,theme.HasNumericNull, theme.NumericNull);
			elGradSymbolTheme.AppendChild(elDataExpression);

			// save overrides

			XmlElement elLegendRowOverrideSet = CreateElement(tagSymbolLegendRowOverrideSet);

			// The row index is passed along so each override records which legend row it replaces.
			// The set element is appended even when no row has an override.
			for(int i =0; i < theme.LegendRows.Count; i++)
			{
				this.AttachSymbolLegendRowOverride(elLegendRowOverrideSet,theme.LegendRows[i], i);
			}

			elGradSymbolTheme.AppendChild(elLegendRowOverrideSet);


			return elGradSymbolTheme;
		}
		/// <summary>
		/// Build an object theme (graduated, bar or pie).
		/// </summary>
		/// <param name="theme">Object theme to build XML for</param>
		/// <returns>XMLElement for theme</returns>
		internal System.Xml.XmlElement SaveObjectTheme(ObjectTheme theme)
		{
			// A theme that is not a graduated symbol, bar or pie theme returns null.
			XmlElement elTheme = null; 

			if(theme is GraduatedSymbolTheme)
			{
				GraduatedSymbolTheme gst = theme as GraduatedSymbolTheme;
				elTheme = this.SaveGraduatedSymbolTheme(gst);
			}
			else if(theme is BarTheme)
			{
				BarTheme bt = theme as BarTheme;
				elTheme = this.SaveBarTheme(bt);
			}
			else if(theme is PieTheme)
			{
				PieTheme pt = theme as PieTheme;
				elTheme = this.SavePieTheme(pt);
			}

			return elTheme;
		}

		#endregion ObjectThemes

		/// <summary>
		/// Return a DateTime from an object.
		/// </summary>
		internal DateTime Object2DateTime(object o)
		{
			// Handle the case of mixed TeltaTro .NET DataAccess object (Date and Time) and System.DateTime 
			if (o is Date)
				return (DateTime)(Date)o;

			// Date and Time use their explicit conversions to DateTime, and a boxed DateTime is
			// unboxed as it is.
			if (o is Time)
				return (DateTime)(Time)o;

			if (o is DateTime)
				return (DateTime)o;

			// Any other value, such as a string, goes through Convert.ToDateTime, which throws
			// when the value can't be converted.
			return Convert.ToDateTime(o);
		}
	}
}

/*
 * Turns legends and their frames into XML elements in the workspace document. Save walks a legend
 * factory, keeps only legends whose map has the given map's alias, and calls SaveLegend with frame
 * validation on. SaveLegend writes the size, the area style, the frame list through
 * SaveLegendFrame, and the layout block. SaveLegendFrame branches on the frame's type, adds theme
 * or cartographic details, then writes the title, style and location elements shared by every
 * frame kind. When persistence services are present, each legend gets an id recorded in the shared
 * dictionary, and frames look up their theme or layer there to write a reference; without services
 * no ids are written. The nested StringTokenizer splits row-text patterns into text, layer-name
 * and geometry-type tokens.
 */
using System.Drawing;
using System.Collections.Generic;

using System.Xml;

using TeltaTro.Data;
using TeltaTro.Geometry;

using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Legend Persistence.
	/// </summary>
	internal class LegendPersistence : GenericPersistence
	{
        /// <summary>
        /// Null when built from a bare XmlDocument; every id allocation and id lookup in this class
        /// is skipped in that case.
        /// </summary>
        private IMxpInternalPersistenceServices _services;
		internal LegendPersistence(IMxpInternalPersistenceServices services) : base(services.Document)
		{
            _services = services;
		}
		internal LegendPersistence(XmlDocument doc) : base(doc) 
        {
            _services = null;
        }

		/// <summary>
		/// Like the XmlDocument-only constructor, this runs without services, so no ids or
		/// references are written.
		/// </summary>
		internal LegendPersistence(XmlDocument doc, bool isSerializing) : base(doc)
		{
            _services = null;
			Serializing = isSerializing;
		}

		/// <summary>
		/// Writes only the element and, when the theme has a layer, that layer's alias; the caller
		/// adds the remaining theme-frame attributes. The cast relies on SaveLegendFrame having
		/// checked that the theme is an ObjectTheme.
		/// </summary>
		private XmlElement SaveObjectThemeLegendFrame(ThemeLegendFrame themeFrame)
		{
			XmlElement elTheme = CreateElement(tagObjectThemeLegendFrame);
			ObjectTheme theme = themeFrame.Theme as ObjectTheme;
			if (theme.Layer != null)
				elTheme.SetAttribute(attrAlias, theme.Layer.Alias);
			return elTheme;
		}

		/// <summary>
		/// Used for every theme frame whose theme isn't an ObjectTheme. The reference attribute
		/// gets the alias of a FeatureStyleModifier or LabelModifier; for any other theme type none
		/// is set here.
		/// </summary>
		private XmlElement SaveModifierThemeLegendFrame(ThemeLegendFrame themeFrame)
		{
			XmlElement elTheme = CreateElement(tagModifierThemeLegendFrame);

			elTheme.SetAttribute(attrShowCount, themeFrame.ShowCount ? "true" : "false");
			elTheme.SetAttribute(attrShowZeroCountRow, themeFrame.ShowEmptyRanges ? "true" : "false");

			FeatureStyleModifier theme = themeFrame.Theme as FeatureStyleModifier;
			LabelModifier labelModifier = themeFrame.Theme as LabelModifier;
			if (theme != null)
			{
				elTheme.SetAttribute(attrRef, theme.Alias);
			}
			else if (labelModifier != null)
			{
				elTheme.SetAttribute(attrRef, labelModifier.Alias);
			}
			return elTheme;
		}

		internal XmlElement SaveLegendFrame(LegendFrame legendFrame)
		{
			XmlElement elFrame = null;

			CartographicLegendFrame cartoFrame = null;
			//--Frame Definition
			if (legendFrame is ThemeLegendFrame)
			{
				ThemeLegendFrame themeFrame = legendFrame as ThemeLegendFrame;
				if (themeFrame.Theme is ObjectTheme)
					elFrame = SaveObjectThemeLegendFrame(themeFrame);
				else
					elFrame = SaveModifierThemeLegendFrame(themeFrame);

				//Save off the properties that are part of the base class.
				elFrame.SetAttribute(attrUseCurrencyFormat, themeFrame.CurrencyFormat ? "true" : "false");
				elFrame.SetAttribute(attrRowOrder, themeFrame.Ascending ? valAscending : valDescending);
                // With services, the reference attribute is set to the theme's id from the shared
                // dictionary, replacing the modifier alias that SaveModifierThemeLegendFrame
                // wrote.
                if (_services != null)
                {
                    string themeId = _services.Dictionary[themeFrame.Theme];
                    elFrame.SetAttribute(attrRef, themeId);
                }

			}
			else if (legendFrame is CartographicLegendFrame)
			{
				cartoFrame = legendFrame as CartographicLegendFrame;
				elFrame = CreateElement(tagCartographicLegendFrame);

                if (_services != null)
                {
                    // Cartographic frames reference their layer by its id in the shared
                    // dictionary; without services the frame carries no layer reference.
                    string layerId = _services.Dictionary[cartoFrame.Layer];
                    elFrame.SetAttribute(attrRef, layerId);
                }
			}
			else if (legendFrame is CustomLegendFrame)
				elFrame = CreateElement(tagCustomLegendFrame);

			elFrame.SetAttribute(attrAlias, legendFrame.Alias);
			elFrame.SetAttribute(attrName, legendFrame.Name);
			// The border enum is stored as a boolean: "true" only for LegendFrameBorder.On.
			elFrame.SetAttribute(attrShowBorder, legendFrame.Border == LegendFrameBorder.On ? "true" : "false");
			elFrame.SetAttribute(attrCompact, legendFrame.Compact ? "true" : "false");
			elFrame.SetAttribute(attrVisible, legendFrame.Visible ? "true" : "false");

			// Legend Frame Title Elements
			XmlElement elLegFrameTitle = CreateElement(tagLegendFrameTitle);

			XmlElement elTemp = CreateElement(tagText);
			elTemp.InnerText = legendFrame.Title;
			elLegFrameTitle.AppendChild(elTemp);

			// Legend Title Style
			XmlElement elTempStyle = SaveFontStyle(legendFrame.TitleStyle, elLegFrameTitle);
			// SaveFontStyle may return null, and then the title keeps its text but gets no style
			// child.
			if (elTempStyle != null)
				elLegFrameTitle.AppendChild(elTempStyle);
			elFrame.AppendChild(elLegFrameTitle);

			// Legend Frame Compact Title
            if (legendFrame.CompactTitle != null)
			{
				// A non-null compact title is written even when empty, unlike the subtitle below,
				// which is skipped when null or empty.
				XmlElement elLegFrameCompactTitle = CreateElement(tagLegendFrameCompactTitle);
				elLegFrameCompactTitle.AppendChild(NewElement(tagText, legendFrame.CompactTitle));
				elFrame.AppendChild(elLegFrameCompactTitle);
			}


			// Legend Frame SubTitle Elements
			if ((legendFrame.SubTitle != null) && (legendFrame.SubTitle != ""))
			{
				// Subtitle text and its font style are kept together in one element.
				XmlElement elLegFrmSubTitle = CreateElement(tagLegendFrameSubTitle);
				XmlElement elTemp2 = CreateElement(tagText);
				elTemp2.InnerText = legendFrame.SubTitle;
				elLegFrmSubTitle.AppendChild(elTemp2);

				XmlElement elTempStyle2 = SaveFontStyle(legendFrame.SubTitleStyle, elLegFrmSubTitle);
				if (elTempStyle2 != null)
					elLegFrmSubTitle.AppendChild(elTempStyle2);

			
				elFrame.AppendChild(elLegFrmSubTitle);

			}


			// Legend Frame Row Style
			XmlElement elLegFrmRowStyle = CreateElement(tagLegendFrameRowStyle);

			elTempStyle = SaveFontStyle(legendFrame.RowTextStyle, elLegFrmRowStyle);
			if (elTempStyle != null)
				elLegFrmRowStyle.AppendChild(elTempStyle);

			elFrame.AppendChild(elLegFrmRowStyle);


			// Legend Frame Style
			XmlElement elTempLegendFrmStyle = CreateElement(tagLegendFrameStyle);
			// Background brush and border pen are written as a single area style inside the frame
			// style element.
			elTempLegendFrmStyle.AppendChild(SaveAreaStyle(_services, legendFrame.BackgroundBrush, legendFrame.BorderLineStyle, elTempLegendFrmStyle));
			elFrame.AppendChild(elTempLegendFrmStyle);

			// Legend Frame Location

			XmlElement elLegFrmLocation = CreateElement(tagLegendFrameLocation);
			XmlElement elOffset = CreateElement(tagOffset);
			elOffset.SetAttribute(attrUOM, TELTATRO + ":" + catImageSize + " " + sizePixel);
			// Left and Top go through XmlConvert, so they are formatted culture-invariantly, in
			// the unit named by the UOM attribute; legend size and frame spacing use the same unit
			// string.
			elOffset.AppendChild(NewElement(tagOffsetX, XmlConvert.ToString(legendFrame.Left)));
			elOffset.AppendChild(NewElement(tagOffsetY, XmlConvert.ToString(legendFrame.Top)));
			elLegFrmLocation.AppendChild(elOffset);
			elFrame.AppendChild(elLegFrmLocation);

            if (cartoFrame != null)
            {
                // Cartographic Legend Frame Row List (only cartographic frames have this element.)
                XmlElement elLegFrmRowList = CreateElement(tagCartographicLegendFrameRowList);
                elFrame.AppendChild(elLegFrmRowList);


                // A null or empty style attribute column gives a unique-style row definition
                // holding only the row text; otherwise a unique-value definition adds an
                // expression over that column before the row text. In both cases the text is
                // tokenized only when RowTextSourceType is StyleNamePattern.
                if (cartoFrame.StyleAttributeColumn == null || cartoFrame.StyleAttributeColumn == "")
                {
                    XmlElement elRowDef = CreateElement(tagUniqueStyleLegendRowDefinition);

                    XmlElement elStrTokenList = SaveStringTokenList(cartoFrame.Layer.Table, cartoFrame.RowTextSource, (cartoFrame.RowTextSourceType == RowTextSourceType.StyleNamePattern));
                    elRowDef.AppendChild(elStrTokenList);


                    elFrame.AppendChild(elRowDef);
                }
                else
                {
                    XmlElement elRowDef = CreateElement(tagUniqueValueLegendRowDefinition);

                    XmlElement elRowLegValue = SaveTeltaTroExpression(cartoFrame.Layer.Table, tagLegendRowValueExpression, cartoFrame.StyleAttributeColumn, false);
                    elRowDef.AppendChild(elRowLegValue);

                    XmlElement elStrTokenList = SaveStringTokenList(cartoFrame.Layer.Table, cartoFrame.RowTextSource, (cartoFrame.RowTextSourceType == RowTextSourceType.StyleNamePattern));
                    elRowDef.AppendChild(elStrTokenList);


                    elFrame.AppendChild(elRowDef);
                }
            }

			return elFrame;
		}

        /// <summary>
        /// With bTokenize, a fresh StringTokenizer parses the expression as a pattern; otherwise
        /// the whole expression becomes a single string token saved through SaveTeltaTroExpression
        /// against the table. Either way the result is a tagStringTokenList element.
        /// </summary>
        private XmlElement SaveStringTokenList(Table table, string expression, bool bTokenize)
		{
			XmlElement root = null;
			if (bTokenize)
				root = (new StringTokenizer(WorkSpaceDoc, expression)).Generate(tagStringTokenList);
			else
			{
				root = CreateElement(tagStringTokenList);
                XmlElement el = SaveTeltaTroExpression(table, tagStringToken, expression, false);
				root.AppendChild(el);
			}
			return root;
		}

        internal XmlElement SaveLegend(Legend legend)
        {
            // This overload writes every frame, without the map checks of
            // IsValidForPersistence(LegendFrame).
            return SaveLegend(legend, false);
        }
        internal XmlElement SaveLegend(Legend legend, bool bValidateFrame)
		{
			XmlElement el = CreateElement(tagLegend);

            if (_services != null)
            {
                // Allocates the legend's id and records it in the shared dictionary, where later
                // lookups can find this legend.
                string legendId = _services.GetNextID();
                _services.Dictionary.Add(legend, legendId);
                el.SetAttribute("id", legendId);
            }
			el.SetAttribute(attrName, legend.Name);
			el.SetAttribute(attrAlias, legend.Alias);
			el.SetAttribute(attrAutoLayout, legend.Format.AutoPositionFrames ? "true" : "false");

			// Legend Frame
			XmlElement elFrame = CreateElement(tagLegendFrame);
			// The size is stored only when the legend doesn't auto-size; with auto-size on, no
			// size element is written.
			if (!legend.Format.AutoSizeLegend)
			{
				XmlElement elTempSize = CreateElement(tagLegendSize);
				elTempSize.SetAttribute(attrUOM, TELTATRO + ":" + catImageSize + " " + sizePixel);

				XmlElement elTempWidth = CreateElement(tagImageWidth);
				elTempWidth.InnerText = XmlConvert.ToString(legend.Size.Width);
				elTempSize.AppendChild(elTempWidth);;

				XmlElement elTempHeight = CreateElement(tagImageHeight);
				elTempHeight.InnerText = XmlConvert.ToString(legend.Size.Height);
				elTempSize.AppendChild(elTempHeight);

				elFrame.AppendChild(elTempSize);
			}

			// The border pen is passed only when Border is set, so a borderless legend stores just
			// its background.
			XmlElement elLegFrameStyle = SaveAreaStyle(_services, legend.BackgroundBrush, legend.Border ? legend.BorderPen : null);
            if (elLegFrameStyle != null)
                elFrame.AppendChild(elFrame.OwnerDocument.ImportNode(elLegFrameStyle, true));
			// The legend frame element is dropped when it received neither a size nor a style.
			if (elFrame.HasChildNodes)
				el.AppendChild(elFrame);

			// Legend Frame List
			XmlElement elLegFrmList = CreateElement(tagLegendFrameList);
			for (int i = 0; i < legend.Frames.Count; i++)
			{
				LegendFrame frame = legend.Frames[i];
				// With validation on, frames whose theme or layer isn't on the legend's map are
				// left out instead of written.
				if (bValidateFrame && !IsValidForPersistence(frame))
					continue;
				XmlElement elLegFrame = SaveLegendFrame(frame);
				elLegFrmList.AppendChild(elLegFrame);
			}
			el.AppendChild(elLegFrmList);

			// Legend Layout
			XmlElement elLegLayout = CreateElement(tagLegendLayout);
			
			// Only the count matching the alignment is stored, and only when positive; e.g.
			// horizontal alignment with FramesPerRow 3 writes 3, and with 0 writes nothing.
			if (legend.Format.FrameAlignment == LegendFrameAlignment.Horizontal)
			{
				// Frames Per Row
				if (legend.Format.FramesPerRow > 0)
					elLegLayout.AppendChild(NewElement(tagLegendFramesPerRow, XmlConvert.ToString(legend.Format.FramesPerRow)));
			}
			else
			{
				// Frames Per Column
				if (legend.Format.FramesPerColumn > 0)
					elLegLayout.AppendChild(NewElement(tagLegendFramesPerColumn, XmlConvert.ToString(legend.Format.FramesPerColumn)));
			}

			// Legend Frame Packing
			XmlElement elLegFrmSpacing = CreateElement(tagLegendFrameSpacing);
			// Both paddings are always written, in the same unit string as the frame offsets.
			elLegFrmSpacing.SetAttribute(attrUOM, TELTATRO + ":" + catImageSize + " " + sizePixel);
					
			// Vertical Spacing
			elLegFrmSpacing.AppendChild(NewElement(tagLegendVerticalFrameSpacing, XmlConvert.ToString(legend.Format.VerticalFramePadding)));
					
			// Horizontal Spacing
			elLegFrmSpacing.AppendChild(NewElement(tagLegendHorizontalFrameSpacing, XmlConvert.ToString(legend.Format.HorizontalFramePadding)));
			elLegLayout.AppendChild(elLegFrmSpacing);

			// Legend Frame Alignment
			XmlElement elLegFrmAlign = CreateElement(tagLegendFrameAlignment);
			// The alignment element gets one child, vertical or horizontal, and in both cases its
			// value is valDefault.
			if (legend.Format.FrameAlignment == LegendFrameAlignment.Vertical)
			{
				// Vertical Alignment
				elLegFrmAlign.AppendChild(NewElement(tagVerticalAlignment, valDefault));
			}
			else
			{
				// Horizontal Alignment
				elLegFrmAlign.AppendChild(NewElement(tagHorizontalAlignment, valDefault));
			}
			elLegLayout.AppendChild(elLegFrmAlign);

			el.AppendChild(elLegLayout);

			return el;
		}

		internal void Save(XmlElement elMapDef, LegendFactory legendFactory, Map map)
		{
			// Legends on other maps are skipped; the Legends element is appended even when no
			// legend passes.
			XmlElement elLegends = CreateElement(tagLegends);

			// Legend Frame List
			for(int i = 0; i < legendFactory.Count; i++)
			{
				Legend legend = legendFactory[i];
				if (!IsValidForPersistence(legend, map))
					continue;
				elLegends.AppendChild(SaveLegend(legend, true));
			}

			elMapDef.AppendChild(elLegends);
		}

		internal bool IsValidForPersistence(Legend legend, Map map)
		{
			// Maps are compared by Alias, not by reference, so any legend whose map shares the
			// alias passes; a legend without a map fails.
			if (legend.Map == null || legend.Map.Alias != map.Alias)
				return false;
			else
				return true;
		}

		internal bool IsValidForPersistence(LegendFrame frame)
		{
			// Each frame is checked against its own legend's map rather than a map argument; a
			// null frame, legend or map fails.
			if (frame == null ||
				frame.Legend == null ||
				frame.Legend.Map == null)
				return false;
			Map map = frame.Legend.Map;

			if (frame is ThemeLegendFrame)
			{
				ThemeLegendFrame themeFrame = frame as ThemeLegendFrame;
				// An object theme needs a layer whose map has the same alias.
				if (themeFrame.Theme is TeltaTro.Mapping.Thematics.ObjectTheme)
				{
					TeltaTro.Mapping.Thematics.ObjectTheme objectTheme = themeFrame.Theme as TeltaTro.Mapping.Thematics.ObjectTheme;
					if (objectTheme.Layer == null)
						return false;
                    if (objectTheme.Layer.Map == null || objectTheme.Layer.Map.Alias != map.Alias)
						return false;
				}
				else if (themeFrame.Theme is TeltaTro.Mapping.FeatureStyleModifier)
				{
					// For a feature style modifier, the modifier collection, its feature layer and
					// that layer's parent must all exist, and the layer's map alias must match.
					FeatureStyleModifiers parent = ((themeFrame.Theme as FeatureStyleModifier).Parent);
					if (parent == null)
						return false;
					FeatureLayer layer = parent.Parent;
					if (layer == null || layer.Parent == null)
                        return false;
                    if (layer.Map == null || layer.Map.Alias != map.Alias)
						return false;
				}
                else if (themeFrame.Theme is TeltaTro.Mapping.LabelModifier)
                {
                    // For a label modifier, the label source and its label layer must exist with a
                    // matching map alias; this branch returns directly.
                    LabelSource parent = ((themeFrame.Theme as LabelModifier).Parent);
                    if (parent == null)
                        return false;
                    LabelLayer layer = parent.Parent;
                    if (layer != null && layer.Map != null && layer.Map.Alias == map.Alias)
                        return true;
                    return false;
                }
			}
			else if (frame is CartographicLegendFrame)
			{
				CartographicLegendFrame cartoFrame = frame as CartographicLegendFrame;
                // A cartographic frame needs its layer on a map with the same alias. Custom
                // frames, and theme frames with any other theme type, reach the final true without
                // checks.
                if (cartoFrame.Layer == null ||
                    cartoFrame.Layer.Map == null || cartoFrame.Layer.Map.Alias != map.Alias)
					return false;
			}
			
			return true;
		}

        /// <summary>
        /// Splits a pattern into string tokens: an unescaped # becomes a layer-name token, an
        /// unescaped % a geometry-type token, and runs of other characters become text tokens.
        /// Example: "Layer # (%)" gives text "Layer ", layer name, text " (", geometry type, then
        /// text ")". Generate doesn't reset _pos, _curLiteral or _escaped, so each instance serves
        /// one call, as SaveStringTokenList uses it.
        /// </summary>
        internal class StringTokenizer : GenericPersistence
        {
            private string _expr;
            private int _pos;
            /// <summary>
            /// Collects characters since the last token; starting empty means a leading # emits no
            /// text token.
            /// </summary>
            private string _curLiteral = "";
            private XmlElement _elList;
            private bool _escaped;
            internal StringTokenizer(XmlDocument doc, string expression)
                : base(doc)
            {
                _expr = expression;
            }

            private char Cur
            {
                get
                {
                    // No bounds check here: Generate reads Cur only after confirming the
                    // expression is non-empty and while Next reports a valid position.
                    return _expr[_pos];
                }
            }
            private bool Next()
            {
                _pos++;
                return (_pos < _expr.Length);
            }

            private void EmitGeometryTypeToken()
            {
                XmlElement elStringToken = CreateElement(tagStringToken);
                XmlElement elGeomToken = CreateElement(tagGeometryTypeToken);
                elStringToken.AppendChild(elGeomToken);
                _elList.AppendChild(elStringToken);
            }
            private void EmitLayerNameToken()
            {
                XmlElement elStringToken = CreateElement(tagStringToken);
                XmlElement elLayerToken = CreateElement(tagLayerNameToken);
                elStringToken.AppendChild(elLayerToken);
                _elList.AppendChild(elStringToken);
            }
            private void EmitText()
            {
                // Empty literals are not emitted, so adjacent markers such as "#%" produce no
                // empty text token between them.
                if (_curLiteral != "")
                {
                    XmlElement elStringToken = CreateElement(tagStringToken);
                    elStringToken.AppendChild(NewElement(tagText, _curLiteral));
                    _elList.AppendChild(elStringToken);

                    _curLiteral = "";
                }
            }
            private void AppendCurToLiteral()
            {
                _curLiteral += Cur.ToString();
            }
            internal XmlElement Generate(string tag)
            {
                _elList = CreateElement(tag);
                // A null or empty pattern yields an empty list.
                if (string.IsNullOrEmpty(_expr))
                    return _elList;
                // The do-while reads the character at position 0 before the first Next, which
                // advances and stops after the last character.
                do
                {
                    if (Cur == '\\')
                    {
                        // The backslash itself stays in the literal; the flag only makes a
                        // following # or % literal. E.g. "a\#b" yields the single text token
                        // "a\#b".
                        _escaped = true;
                        AppendCurToLiteral();
                    }
                    else if (Cur == '#')
                    {
                        if (_escaped)
                        {
                            _escaped = false;
                            AppendCurToLiteral();
                        }
                        else
                        {
                            EmitText();
                            EmitLayerNameToken();
                        }
                    }
                    else if (Cur == '%')
                    {
                        if (_escaped)
                        {
                            _escaped = false;
                            AppendCurToLiteral();
                        }
                        else
                        {
                            EmitText();
                            EmitGeometryTypeToken();
                        }
                    }
                    else
                    {
                        AppendCurToLiteral();
                    }
                } while (Next());

                // Flushes any trailing text, such as ")" in the example above.
                EmitText();

                return _elList;
            }
        }
	}
}

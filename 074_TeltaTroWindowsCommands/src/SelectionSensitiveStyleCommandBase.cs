/*
 * Reads and writes one shared style across a set of selected features, with separate pairs of
 * methods for text, point, line and area styles. A Get method starts from a base style and base
 * "mixed" flags. The first matching feature fills in a missing base, and for text, line and area a
 * bit is set for each attribute where a later feature differs from that aggregate. A Set method
 * takes a style plus those mixed flags. With no bits set it replaces each feature's style
 * outright; otherwise it copies only the attributes whose bit is clear onto the existing style,
 * leaving differing values as they were. Features that are layout ports go another way: text ports
 * through ReplaceableText fonts, and area ports through the LayoutPort border style.
 */
using System;
using System.Collections;
using TeltaTro.Application;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Data;

namespace TeltaTro.Windows.Commands
{
	public abstract class SelectionSensitiveStyleCommandBase : SelectionSensitiveCommandBase
	{
		/// <summary>
		/// Helper method to get a text style, whether it be a feature style on a map window
		/// or on a layout port (where the text is represented by a ReplaceableText dynamic port
		/// not by a text feature)
		/// </summary>
		private TextStyle GetFeatureTextStyle(Feature feature)
		{
			TextStyle textStyle = null;

			// For a text port, a new TextStyle is built from the port's System.Drawing font, so
			// changes to it reach the port only when SetFeatureTextStyle writes them back.
			if(FeatureIsLayoutPort(feature))
			{
				LayoutFeature layoutFeature = new LayoutFeature(feature.Key.Value, GetActiveLayout());
				
				ReplaceableText text = layoutFeature.Port as ReplaceableText;

				if(text != null)
				{
					System.Drawing.Font fnt = text.Font;

					// Only the family name and point size come from the port font, and the colour
					// is set just below.
					textStyle = new TextStyle(new Font(fnt.FontFamily.Name, fnt.SizeInPoints));
					textStyle.Font.ForeColor = text.FontColor;
					textStyle.Font.Attributes = StyleAttributes.FontAttributes.ForeColor |StyleAttributes.FontAttributes.FontWeight
						| StyleAttributes.FontAttributes.Size;
				}
			}
			else if(feature.Geometry.Type == GeometryType.CartesianText)
			{
				// A map text feature yields its Style when that is a TextStyle, and null
				// otherwise; geometries other than text also yield null, so callers skip them.
				textStyle = feature.Style as TextStyle;
			}

			return textStyle;
		}

		/// <summary>
		/// Helper method to set a text style, whether it be a feature style on a map window
		/// or on a layout port (where the text is represented by a ReplaceableText dynamic port
		/// not by a text feature)
		/// </summary>
		private void SetFeatureTextStyle(Feature feature, TextStyle textStyle)
		{
			if(FeatureIsLayoutPort(feature))
			{
				LayoutFeature layoutFeature = new LayoutFeature(feature.Key.Value, GetActiveLayout());
				
				ReplaceableText text = layoutFeature.Port as ReplaceableText;

				if(text != null)
				{					
					// Bounds are invalidated while the old font is still set, then recomputed for
					// the new font, and then the port is redrawn.
					text.InvalidateBounds();
					// The double size is narrowed to float and given in points, the same unit
					// GetFeatureTextStyle reads through SizeInPoints.
					text.Font = new System.Drawing.Font(textStyle.Font.Name, (float)textStyle.Font.Size, System.Drawing.GraphicsUnit.Point);
					text.FontColor = textStyle.Font.ForeColor;
					text.AdjustTextBounds();
					text.UpdateNow();
				}
			}
			else if(feature.Geometry.Type == GeometryType.CartesianText)
			{
				// For map text only the style is assigned here; SetAggregateTextStyle calls
				// feat.Update afterwards.
				feature.Style = textStyle;
			}
		}

	
		/// <summary>
		/// Each feature's font is compared with the aggregate, which is the base font or else the
		/// first font found, never with the previous feature. Example: sizes 10, 10, 12 with a null
		/// base return the size-10 font with the Size bit set.
		/// </summary>
		public Font GetAggregateTextStyle(IResultSetFeatureCollection selectedFeatures, Font baseStyle
			, StyleAttributes.FontAttributes baseMixedAttributes, out StyleAttributes.FontAttributes mixedAttributes)
		{
			// The flags start from the base value and bits are only ever ORed in, so flags from
			// earlier calls are kept.
			mixedAttributes = baseMixedAttributes;
			Font aggStyle = baseStyle;

			if(selectedFeatures != null && selectedFeatures.Count > 0)
			{
				TextStyle featureStyle = null;

				foreach(Feature feat in selectedFeatures)
				{
					if((featureStyle = GetFeatureTextStyle(feat)) != null)
					{
						Font featureFont =featureStyle.Font;
						
						// When there is no base, the first font found becomes the aggregate and is
						// not compared with itself.
						if(aggStyle == null)
						{
							aggStyle = featureFont;
						}
						else if(aggStyle != null && featureFont != null)
						{
							// Colours are compared with Equals, while the other attributes are
							// compared with !=.
							if(!aggStyle.BackColor.Equals(featureFont.BackColor))
							{
								mixedAttributes |=StyleAttributes.FontAttributes.BackColor;
							}

							if(aggStyle.DblSpace != featureFont.DblSpace)
							{
								mixedAttributes |=StyleAttributes.FontAttributes.DblSpace;
							}

							if(aggStyle.FontFaceStyle != featureFont.FontFaceStyle)
							{
								mixedAttributes |=StyleAttributes.FontAttributes.FontFaceStyle;
							}

							if(aggStyle.FontWeight != featureFont.FontWeight)
							{
								mixedAttributes |=StyleAttributes.FontAttributes.FontWeight;
							}

							if(!aggStyle.ForeColor.Equals(featureFont.ForeColor))
							{
								mixedAttributes |=StyleAttributes.FontAttributes.ForeColor;
							}

							if(aggStyle.Shadow != featureFont.Shadow)
							{
								mixedAttributes |=StyleAttributes.FontAttributes.Shadow;
							}

							if(aggStyle.Size != featureFont.Size)
							{
								mixedAttributes |=StyleAttributes.FontAttributes.Size;
							}

							if (aggStyle.TextCase != featureFont.TextCase)
							{
								mixedAttributes |=StyleAttributes.FontAttributes.TextCase;
							}

							if(aggStyle.TextDecoration != featureFont.TextDecoration)
							{
								mixedAttributes |=StyleAttributes.FontAttributes.TextDecoration;
							}

							if(aggStyle.TextEffect != featureFont.TextEffect)
							{
								mixedAttributes |=StyleAttributes.FontAttributes.TextEffect;
							}
						}
					}
				}
			}

			return aggStyle;
		}

		public void SetAggregateTextStyle(IResultSetFeatureCollection selectedFeatures, Font style
			, StyleAttributes.FontAttributes mixedAttributes)
		{
			TextStyle featureStyle = null;
			Font newFont;

			if(selectedFeatures != null && selectedFeatures.Count > 0)
			{
				foreach(Feature feat in selectedFeatures)
				{
					if((featureStyle = GetFeatureTextStyle(feat)) != null)
					{
						// The size is captured before the font is changed, because the legacy text
						// bounds below are scaled from it.
						double origFontSize = featureStyle.Font.Size;

						// With no mixed bits the whole font is replaced. Otherwise only ForeColor,
						// FontWeight, FontFaceStyle, Size and TextEffect are copied, each only
						// when its bit is clear.
						if(mixedAttributes == StyleAttributes.FontAttributes.None)
						{
							featureStyle.Font = style;
						}
						else
						{
							newFont = featureStyle.Font;

							if(newFont != null)
							{
								if((mixedAttributes & StyleAttributes.FontAttributes.ForeColor) == 0)
								{
									newFont.ForeColor = style.ForeColor;
								}

								if((mixedAttributes & StyleAttributes.FontAttributes.FontWeight) == 0)
								{
									newFont.FontWeight = style.FontWeight;
								}

								if((mixedAttributes & StyleAttributes.FontAttributes.FontFaceStyle) == 0)
								{
									newFont.FontFaceStyle = style.FontFaceStyle;
								}

								if((mixedAttributes & StyleAttributes.FontAttributes.Size) == 0)
								{
									newFont.Size = style.Size;
								}

								if((mixedAttributes & StyleAttributes.FontAttributes.TextEffect) == 0)
								{
									newFont.TextEffect = style.TextEffect;
								}
							}
						}

						// Writing back is what makes the change reach a text port, since
						// GetFeatureTextStyle built a separate TextStyle for it.
						SetFeatureTextStyle(feat, featureStyle);

						// Bounds are rescaled only when the new size was applied, differs from the
						// old one and neither is zero, which also keeps the division from using a
						// zero size.
						if((mixedAttributes & StyleAttributes.FontAttributes.Size) == 0
							&& origFontSize != style.Size && origFontSize != 0.0 && style.Size != 0.0)
						{
							LegacyText text = feat.Geometry as LegacyText;

							if(text != null)
							{
								// Example: old size 10 and new size 15 give a ratio of 1.5, so
								// bounds 40 wide and 8 high become 60 by 12, anchored at x1,y1.
								double fontRatio = (double)(((double)style.Size)/((double)origFontSize));

								ILegacyTextEdit textEditor = text.GetLegacyTextEditor();

								double fontWidth = (double)(fontRatio * (textEditor.TextBounds.x2 - textEditor.TextBounds.x1));
	
								double fontHeight = (double)(fontRatio * (textEditor.TextBounds.y2 - textEditor.TextBounds.y1));

								textEditor.TextBounds = new DRect(textEditor.TextBounds.x1, textEditor.TextBounds.y1, textEditor.TextBounds.x1 + fontWidth, textEditor.TextBounds.y1 + fontHeight);

								// EditingComplete is called after TextBounds is assigned, once the
								// scaled rectangle has been set.
								text.EditingComplete();

							}
						}

						// Only map text features are updated here; ports were already redrawn by
						// UpdateNow in SetFeatureTextStyle.
						if (feat.Geometry.Type == GeometryType.CartesianText)
						{
							feat.Update();
						}
					}
				}
			}
		}

		/// <summary>
		/// No attributes are compared here: the flags are returned exactly as passed in, and the
		/// result is the base style or, if that is null, the first point feature's BasePointStyle.
		/// </summary>
		public BasePointStyle GetAggregatePointStyle(IResultSetFeatureCollection selectedFeatures
			, BasePointStyle baseStyle, StyleAttributes.PointAttributes baseMixedAttributes
			, out StyleAttributes.PointAttributes mixedAttributes)
		{
			mixedAttributes = baseMixedAttributes;
			BasePointStyle aggStyle = baseStyle;

			if(selectedFeatures != null && selectedFeatures.Count > 0)
			{
				foreach(Feature feat in selectedFeatures)
				{
					
					GeometryType gt = feat.Geometry.Type;

					if(gt == GeometryType.CartesianPoint || gt == GeometryType.SphericalPoint)
					{
						BasePointStyle newStyle = feat.Style as BasePointStyle;
						
						if(newStyle != null && aggStyle == null)
						{
							aggStyle = newStyle;
							// The loop stops at the first usable point style, so later point
							// features are never examined.
							break;
						}
					}
				}
			}

			return aggStyle;
		}

		/// <summary>
		/// mixedAttributes is not read, so every point feature receives the given style whole and
		/// is then updated.
		/// </summary>
		public void SetAggregatePointStyle(IResultSetFeatureCollection selectedFeatures, BasePointStyle style
			, StyleAttributes.PointAttributes mixedAttributes)
		{
			if(selectedFeatures != null && selectedFeatures.Count > 0)
			{
				foreach(Feature feat in selectedFeatures)
				{
					GeometryType gt = feat.Geometry.Type;

					if(gt == GeometryType.CartesianPoint || gt == GeometryType.SphericalPoint)	
					{

						feat.Style = style;
											
						feat.Update();
					}
				}
			}
		}

		/// <summary>
		/// Attributes are compared only when both the aggregate and the feature style are
		/// SimpleLineStyle; any other pairing leaves the flags unchanged.
		/// </summary>
		public BaseLineStyle GetAggregateLineStyle(IResultSetFeatureCollection selectedFeatures
			, BaseLineStyle baseStyle, StyleAttributes.LineAttributes baseMixedAttributes
			, out StyleAttributes.LineAttributes mixedAttributes)
		{
			mixedAttributes = baseMixedAttributes;
			BaseLineStyle aggStyle = baseStyle;

			if(selectedFeatures != null && selectedFeatures.Count > 0)
			{
				foreach(Feature feat in selectedFeatures)
				{
					GeometryType gt = feat.Geometry.Type;

					if(gt == GeometryType.CartesianLineLS || gt == GeometryType.CartesianMultiLineLS 
						|| gt == GeometryType.SphericalArc || gt == GeometryType.CartesianSpline)
					{
						BaseLineStyle newStyle = feat.Style as BaseLineStyle;

						if(newStyle != null)
						{
							if(aggStyle == null)
							{
								aggStyle = newStyle;
							}
							else
							{
								SimpleLineStyle simpleStyle = aggStyle as SimpleLineStyle;
								SimpleLineStyle simpleStyleFeature = newStyle as SimpleLineStyle;
								
								if(simpleStyle != null && simpleStyleFeature != null)
								{
									if(!simpleStyle.Color.Equals(simpleStyleFeature.Color))
									{
										mixedAttributes |= StyleAttributes.LineAttributes.Color;
									}

									if(simpleStyle.Pattern != simpleStyleFeature.Pattern)
									{
										mixedAttributes |= StyleAttributes.LineAttributes.Pattern;
									}

									if(!simpleStyle.Width.Equals(simpleStyleFeature.Width))
									{
										mixedAttributes |= StyleAttributes.LineAttributes.Width;
									}
								}
							}
						}
					}
				}
			}

			return aggStyle;
		}

		public void SetAggregateLineStyle(IResultSetFeatureCollection selectedFeatures, BaseLineStyle style
			, StyleAttributes.LineAttributes mixedAttributes)
		{
			if(selectedFeatures != null && selectedFeatures.Count > 0)
			{
				foreach(Feature feat in selectedFeatures)
				{
					GeometryType gt = feat.Geometry.Type;

					if(gt == GeometryType.CartesianLineLS || gt == GeometryType.CartesianMultiLineLS 
						|| gt == GeometryType.SphericalArc || gt == GeometryType.CartesianSpline)
					{
						// With mixed bits set, only SimpleLineStyle features are changed field by
						// field; UpdateSimpleLineStyle does nothing when either style is not a
						// SimpleLineStyle.
						if(mixedAttributes == StyleAttributes.LineAttributes.None)
						{
							feat.Style = style;
						}
						else
						{
							SimpleLineStyle simpleFeatureStyle = feat.Style as SimpleLineStyle;

							SimpleLineStyle simpleStyle = style as SimpleLineStyle;

							UpdateSimpleLineStyle(simpleFeatureStyle, simpleStyle, mixedAttributes);
						}

						feat.Update();
					}
				}
			}
		}

		/// <summary>
		/// Border and interior are aggregated separately. Area features are folded in first, and
		/// then layout ports found among the selected keys add their border styles. A null result
		/// means no border or no interior could be found.
		/// </summary>
		public AreaStyle GetAggregateAreaStyle(IResultSetFeatureCollection selectedFeatures
			, AreaStyle baseStyle, StyleAttributes.LineAttributes baseMixedBorderAttributes
			, StyleAttributes.InteriorAttributes baseMixedInteriorAttributes
			, out StyleAttributes.LineAttributes mixedBorderAttributes
			, out StyleAttributes.InteriorAttributes mixedInteriorAttributes)
		{
			mixedBorderAttributes = baseMixedBorderAttributes;
			mixedInteriorAttributes = baseMixedInteriorAttributes;

			BaseLineStyle aggStyleBorder = baseStyle == null ? null : baseStyle.Border;
			BaseInterior aggStyleInterior = baseStyle == null ? null : baseStyle.Interior;

			if(selectedFeatures != null && selectedFeatures.Count > 0)
			{
				ArrayList layoutFeatureKeys = new ArrayList();
				foreach(Feature feat in selectedFeatures)
				{
					if(IsArea(feat))
					{
						if(FeatureIsLayoutPort(feat))
						{
							// A port's key is recorded for the second pass, but its Style still
							// goes through the AreaStyle check below.
							layoutFeatureKeys.Add(feat.Key.Value);
						}

						AreaStyle newStyle = feat.Style as AreaStyle;

						if(newStyle !=null)
						{
							if(aggStyleBorder == null)
							{
								aggStyleBorder = newStyle.Border;
								aggStyleInterior = newStyle.Interior;
							}
							else
							{
								// The same variables are passed as the input and the output flags,
								// so each call starts from the bits gathered so far and adds to
								// them.
								AppendStyleToAggregate(aggStyleBorder, aggStyleInterior, newStyle, mixedBorderAttributes
									, mixedInteriorAttributes
									, out mixedBorderAttributes, out mixedInteriorAttributes);
							}
						}
					}
				}

				Layout.Layout currentLayout  = GetActiveLayout();
		
				// handle any layout ports
				if(currentLayout != null && layoutFeatureKeys.Count > 0)
				{
					AreaStyle newStyle = null;
					foreach (LayoutFeature f in currentLayout.Features)
					{
						// Does the port key match one of our features?
						if (layoutFeatureKeys.IndexOf(f.Feature.Key.Value) >= 0)
						{
							LayoutPort currentPort = f.Port as LayoutPort;

							if(aggStyleBorder == null)
							{
								// When nothing has filled in the border yet, the port's border
								// does. A hollow fill with Attributes 0 becomes the interior, so
								// the null check at the end still returns a style.
								aggStyleBorder=currentPort.BorderStyle;
								aggStyleInterior = StockStyles.HollowFillStyle();
								aggStyleInterior.Attributes = 0;
							}
							else
							{
								// The port's border is paired with the aggregate interior, so the
								// append below compares only the border.
								newStyle = new AreaStyle(currentPort.BorderStyle, aggStyleInterior);
								AppendStyleToAggregate(aggStyleBorder, aggStyleInterior, newStyle, mixedBorderAttributes
									, mixedInteriorAttributes
									, out mixedBorderAttributes, out mixedInteriorAttributes);
							}
						}
					}
				}
			}

			// Example: with a null base and no area features or ports in the selection, both parts
			// stay null and null is returned.
			if(aggStyleBorder == null || aggStyleInterior == null)
			{
				return null;
			}
			else
			{
				return new AreaStyle(aggStyleBorder, aggStyleInterior);
			}
		}

		/// <summary>
		/// Helper method to update the border and interior aggregates with new style info
		/// </summary>
		private void AppendStyleToAggregate(BaseLineStyle borderStyle, BaseInterior interiorStyle
			, AreaStyle styleToAppend, StyleAttributes.LineAttributes baseMixedBorderAttributes
			, StyleAttributes.InteriorAttributes baseMixedInteriorAttributes
			, out StyleAttributes.LineAttributes mixedBorderAttributes
			, out StyleAttributes.InteriorAttributes mixedInteriorAttributes)
		{
			// Same accumulation rule as the Get methods: start from the incoming flags and only
			// add bits.
			mixedBorderAttributes = baseMixedBorderAttributes;
			mixedInteriorAttributes = baseMixedInteriorAttributes;

			SimpleLineStyle aggBorderSLS = borderStyle as SimpleLineStyle;
			SimpleLineStyle newBorderSLS = styleToAppend.Border as SimpleLineStyle;

			if(aggBorderSLS !=null && newBorderSLS != null)
			{
				if(!aggBorderSLS.Color.Equals(newBorderSLS.Color))
				{
					mixedBorderAttributes |= StyleAttributes.LineAttributes.Color;
				}

				if(aggBorderSLS.Pattern != newBorderSLS.Pattern)
				{
					mixedBorderAttributes |= StyleAttributes.LineAttributes.Pattern;
				}

				if(!aggBorderSLS.Width.Equals(newBorderSLS.Width))
				{
					mixedBorderAttributes |= StyleAttributes.LineAttributes.Width;
				}
			}

			// Interior attributes are compared only when both interiors are SimpleInterior.
			SimpleInterior simpleInteriorStyle = interiorStyle as SimpleInterior;
			SimpleInterior newInteriorStyle = styleToAppend.Interior as SimpleInterior;

			if(simpleInteriorStyle !=null && newInteriorStyle != null)
			{
				if(!simpleInteriorStyle.ForeColor.Equals(newInteriorStyle.ForeColor))
				{
					mixedInteriorAttributes |= StyleAttributes.InteriorAttributes.ForeColor;
				}

				if(!simpleInteriorStyle.BackColor.Equals(newInteriorStyle.BackColor))
				{
					mixedInteriorAttributes |= StyleAttributes.InteriorAttributes.BackColor;
				}

				if(simpleInteriorStyle.Pattern != newInteriorStyle.Pattern)
				{
					mixedInteriorAttributes |= StyleAttributes.InteriorAttributes.Pattern;
				}

				if(simpleInteriorStyle.Transparent != newInteriorStyle.Transparent)
				{
					mixedInteriorAttributes |= StyleAttributes.InteriorAttributes.Transparent;
				}
			}
		}

		/// <summary>
		/// Non-port area features are updated at once. Ports are collected and handled afterwards,
		/// and they receive only a border, never an interior.
		/// </summary>
		public void SetAggregateAreaStyle(IResultSetFeatureCollection selectedFeatures, AreaStyle style
			, StyleAttributes.LineAttributes mixedBorderAttributes
			, StyleAttributes.InteriorAttributes mixedInteriorAttributes)
		{
			if(selectedFeatures != null && selectedFeatures.Count > 0)
			{
				// handle any layout ports
				ArrayList layoutFeatureKeys = new ArrayList();

				foreach(Feature feat in selectedFeatures)
				{
					if(IsArea(feat))
					{
						if(FeatureIsLayoutPort(feat))
						{
							layoutFeatureKeys.Add(feat.Key.Value);
						}
						else
						{
							// Both flag sets must be clear for a wholesale replacement; otherwise
							// the border and interior are patched separately, each with its own
							// flags.
							if(mixedBorderAttributes == StyleAttributes.LineAttributes.None
								&& mixedInteriorAttributes == StyleAttributes.InteriorAttributes.None)
							{
								feat.Style = style;
							}
							else
							{
								AreaStyle newStyle = feat.Style as AreaStyle;
								
								if(newStyle != null)
								{
									SimpleLineStyle simpleBorderStyle = newStyle.Border as SimpleLineStyle;
									SimpleLineStyle simpleBorderFeatureStyle = style.Border as SimpleLineStyle;
									
									UpdateSimpleLineStyle(simpleBorderStyle, simpleBorderFeatureStyle, mixedBorderAttributes);
									
									SimpleInterior simpleInteriorStyle = newStyle.Interior as SimpleInterior;
									SimpleInterior simpleInteriorFeatureStyle = style.Interior as SimpleInterior;
									
									UpdateSimpleInterior(simpleInteriorStyle, simpleInteriorFeatureStyle, mixedInteriorAttributes);
									
								}
							}
							
							feat.Update();
						}
					}
				}

				Layout.Layout currentLayout  = GetActiveLayout();

				// handle any layout ports
				if(currentLayout != null && layoutFeatureKeys.Count > 0 && style.Border != null && style.Border is SimpleLineStyle)
				{											
					SimpleLineStyle simpleBorderStyle = style.Border as SimpleLineStyle;

					foreach (LayoutFeature f in currentLayout.Features)
					{
						// Does the feature key match one of our layout port keys?
						if (layoutFeatureKeys.IndexOf(f.Feature.Key.Value) >= 0)
						{
							LayoutPort port = f.Port as LayoutPort;
							// Mixed interior bits alone also send ports down the field-by-field
							// border path, even though no interior is applied to ports.
							if(mixedBorderAttributes == StyleAttributes.LineAttributes.None
								&& mixedInteriorAttributes == StyleAttributes.InteriorAttributes.None)
							{
								port.BorderStyle = simpleBorderStyle;
							}
							else
							{
								SimpleLineStyle portBorderStyle = port.BorderStyle;
								
								UpdateSimpleLineStyle(portBorderStyle, simpleBorderStyle, mixedBorderAttributes);								
							}
							// UpdateNow is called for each matched port after its border is
							// assigned or patched.
							port.UpdateNow();
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies each of colour, pattern and width whose mixed bit is clear onto the existing
		/// style, and does nothing when either style is null. Example: with only the Color bit set,
		/// pattern and width are copied and the original colour is kept.
		/// </summary>
		private void UpdateSimpleLineStyle(SimpleLineStyle borderToModify, SimpleLineStyle newBorder, StyleAttributes.LineAttributes mixedBorderAttributes)
		{
			if(borderToModify != null && newBorder != null)
			{
				if((mixedBorderAttributes & StyleAttributes.LineAttributes.Color) == 0)
				{
					borderToModify.Color = newBorder.Color;
				}
				
				if((mixedBorderAttributes & StyleAttributes.LineAttributes.Pattern) == 0)
				{
					borderToModify.Pattern = newBorder.Pattern;
				}
				
				if((mixedBorderAttributes & StyleAttributes.LineAttributes.Width) == 0)
				{
					borderToModify.Width = newBorder.Width;
				}
			}
		}

		/// <summary>
		/// Works the same way for interiors: ForeColor, BackColor, Pattern and Transparent are each
		/// copied only when their bit is clear, and nothing happens when either interior is null.
		/// </summary>
		private void UpdateSimpleInterior(SimpleInterior interiorToModify, SimpleInterior newInterior, StyleAttributes.InteriorAttributes mixedInteriorAttributes)
		{
			if(interiorToModify != null && newInterior != null)
			{
				if((mixedInteriorAttributes & StyleAttributes.InteriorAttributes.ForeColor) == 0)
				{
					interiorToModify.ForeColor = newInterior.ForeColor;
				}
									
				if((mixedInteriorAttributes & StyleAttributes.InteriorAttributes.BackColor) == 0)
				{
					interiorToModify.BackColor = newInterior.BackColor;
				}
									
				if((mixedInteriorAttributes & StyleAttributes.InteriorAttributes.Pattern) == 0)
				{
					interiorToModify.Pattern = newInterior.Pattern;
				}
									
				if((mixedInteriorAttributes & StyleAttributes.InteriorAttributes.Transparent) == 0)
				{
					interiorToModify.Transparent = newInterior.Transparent;
				}
			}
		}
	}
}

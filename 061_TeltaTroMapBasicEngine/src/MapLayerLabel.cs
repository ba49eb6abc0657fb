/*
 * Lets one table row's label be styled on its own. The constructor finds or creates a selection
 * label modifier on the label source, adds an entry to it keyed by the row number, and resets that
 * entry. Every setter after that writes into the same entry and ORs a flag into the entry's
 * attribute mask, so only the aspects actually set are marked. The object returns itself as its
 * font and pen, so font and callout-line settings land in that entry too. A background colour must
 * be set before the font style for the style to take it into account.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Geometry;


namespace TeltaTro.MapBasic.Engine
{
	public class MapLayerLabel : IMapLayerLabel, IFont, IPen
	{
		/// <summary>
		/// Bit tested in the value passed to the font style; when it is set, ModifyFont is told no
		/// background colour is defined.
		/// </summary>
		private const int STYLE_INVERSE = 256;

		private TeltaTro.Data.Key _key;
		private TeltaTro.Mapping.LabelSource _source = null;
		/// <summary>
		/// Set only by the background colour setter and read only by the style setter, so the order
		/// of those two calls matters.
		/// </summary>
		private bool _backgroundcolordefined = false;
		private TeltaTro.Mapping.SelectionLabelModifier _modifier = null;

		public MapLayerLabel(TeltaTro.Mapping.LabelSource source, int rowID)
		{
			_source = source;
			// The row number as text is the key, so row 42 maps to the key "42"; two objects built
			// for the same row share one entry.
			_key = new Data.Key(rowID.ToString());
			
			//Get a selection label modifier from the source
			IEnumerator matchingModifiers = _source.Modifiers.GetEnumerator(
				LabelModifierFilterFactory.FilterAnd(
				LabelModifierFilterFactory.FilterVisible(true),
				LabelModifierFilterFactory.FilterByType(typeof(SelectionLabelModifier))));

			//Get the modifier, or add a new one
			if (matchingModifiers.MoveNext())
			{
				// Only the first visible selection modifier is taken; any later ones are left
				// alone.
				_modifier = matchingModifiers.Current as SelectionLabelModifier;
			}
			else
			{
				// Created only when the source has none, and appended so later labels on the same
				// source find and reuse it.
				_modifier = new SelectionLabelModifier();
				_source.Modifiers.Append(_modifier);
			}
			
			// An existing entry for the row is kept, but the settings below overwrite it, so
			// building a label object again for a row discards that row's earlier settings.
			if (!_modifier.Properties.Contains(_key))
			{
				_modifier.Properties.Add(_key, new LabelProperties());
			}
			
			//Set all the initial properties of the label
			_modifier.Properties[_key].Attributes = (LabelAttribute)255;

			_modifier.Properties[_key].Priority.Major = Int32.MaxValue.ToString();
			_modifier.Properties[_key].Priority.Minor = Int32.MaxValue.ToString();
			((IVisibilityConstraint)_modifier.Properties[_key].Visibility).Enabled = true;
			((IVisibilityConstraint)_modifier.Properties[_key].Visibility).VisibleRangeEnabled = false;
			_modifier.Properties[_key].Visibility.AllowDuplicates = true;
			_modifier.Properties[_key].Visibility.AllowOverlap = true;

			// Both style masks start empty so that each setter below marks only the style parts it
			// touches.
			_modifier.Properties[_key].Style.Font.Attributes = 0; 
			_modifier.Properties[_key].Style.CalloutLine.Attributes = 0; 
		}

		string IMapLayerLabel.Text
		{
			set
			{
				// Like every setter here, this pairs the value with the flag that marks it as set
				// in the entry's mask.
				_modifier.Properties[_key].Attributes |= LabelAttribute.CaptionEnabled;
				_modifier.Properties[_key].Caption = value;
			}
		}

		DPoint IMapLayerLabel.Anchor
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.PositionEnabled;
				// The point is built in the map's display coordinate system; the source's parent
				// must be a map layer whose map is a feature viewer, or the casts throw.
				_modifier.Properties[_key].ReferencePosition.Geometry = 
					new TeltaTro.Geometry.Point(((TeltaTro.Mapping.FeatureViewer)((TeltaTro.Mapping.MapLayer)_source.Parent).Map).GetDisplayCoordSys(), value);
			}
		}

		DPoint IMapLayerLabel.Callout
		{
			set
			{
			}
		}

		TeltaTro.Text.Alignment IMapLayerLabel.RelativePosition
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.RelativePositionEnabled;
				_modifier.Properties[_key].Layout.Alignment = value;
			}
		}

		double IMapLayerLabel.Angle
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.RelativeOrientationEnabled;
				_modifier.Properties[_key].Layout.Angle = value;
				// Turned off so the given angle is used as stated rather than relative to the
				// feature.
				_modifier.Properties[_key].Layout.UseRelativeOrientation = false;
			}
		}


		CalloutLineType IMapLayerLabel.LineType
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.BaseCalloutLineEnabled | LabelAttribute.AttachmentPointEnabled;
				_modifier.Properties[_key].CalloutLine.Use = (value != CalloutLineType.None);
				// Every value other than Simple yields Arrow, None included; for None the line is
				// still switched off by Use above.
				_modifier.Properties[_key].CalloutLine.Type = (value == CalloutLineType.Simple) ?
																TeltaTro.Text.CalloutLineType.Simple :
																TeltaTro.Text.CalloutLineType.Arrow;
			}
		}

		int IMapLayerLabel.Offset
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.OffsetEnabled;
				_modifier.Properties[_key].Layout.Offset = value;
			}
		}

		bool IMapLayerLabel.Visibility
		{
			set
			{
				// Both visibility flags are marked, the constraint's Enabled takes the value and
				// the visible-range check is turned off.
				_modifier.Properties[_key].Attributes |= (LabelAttribute.VisibilityEnabled | LabelAttribute.VisibilityRangeEnabled);
				((IVisibilityConstraint)_modifier.Properties[_key].Visibility).Enabled = value;
				((IVisibilityConstraint)_modifier.Properties[_key].Visibility).VisibleRangeEnabled = false;
			}
		}

		TeltaTro.MapBasic.Engine.IFont IMapLayerLabel.Font
		{
			get
			{
				// Returns this object, so font settings go into the same row entry.
				return this;
			}
		}

		TeltaTro.MapBasic.Engine.IPen IMapLayerLabel.Pen
		{
			get
			{
				// Returns this object, so pen settings go into the same row entry's callout line.
				return this;
			}
		}

		#region IFont Members

		int IFont.ForegroundColor
		{
			set 
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.StyleEnabled;
				_modifier.Properties[_key].Style.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.ForeColor;
				// The int is read as ARGB and its alpha replaced by 255, so 0x00FF0000 becomes
				// opaque red.
				_modifier.Properties[_key].Style.Font.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
			}
		}

		int IFont.BackgroundColor
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.StyleEnabled;
				_modifier.Properties[_key].Style.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.BackColor;
				_modifier.Properties[_key].Style.Font.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
				// Recorded so that a later Style call knows a background colour exists.
				_backgroundcolordefined = true;
			}
		}

		string IFont.FontName
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.StyleEnabled;
				_modifier.Properties[_key].Style.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.Name;
				_modifier.Properties[_key].Style.Font.Name = value;
			}
		}

		int IFont.Size
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.StyleEnabled;
				_modifier.Properties[_key].Style.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.Size;
				_modifier.Properties[_key].Style.Font.Size = value;
			}
		}

		int IFont.Style
		{
			set 
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.StyleEnabled;
				// ModifyFont gets true only if a background colour was set earlier and bit 256 is
				// clear: after BackgroundColor, 1 gives true and 257 gives false. The attributes
				// it returns are ORed into the font mask.
				_modifier.Properties[_key].Style.Font.Attributes |= CreateGeometryTask.ModifyFont(_modifier.Properties[_key].Style.Font, value, _backgroundcolordefined && ((value & STYLE_INVERSE) == 0));
			}
		}

		#endregion


		#region IPen Members

		int IPen.Pattern
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.StyleEnabled;
				_modifier.Properties[_key].Style.CalloutLine.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Pattern;
				TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
				// The low seven bits are the pattern and bit 128 the interleave flag, so 130 gives
				// pattern 2, interleaved.
				style.Pattern = value & 127;
				style.Interleaved = ((value & 128) == 128);
				style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Pattern | TeltaTro.Styles.StyleAttributes.LineAttributes.Interleaved;
				_modifier.Properties[_key].Style.CalloutLine.ApplyStyle(style);
			}
		}

		int IPen.Width
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.StyleEnabled;
				_modifier.Properties[_key].Style.CalloutLine.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Width;
				TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
				// Values above 10 are tenths of a point offset by 10, so 25 gives 1.5 points; 1 to
				// 10 are pixels; 0 or less assigns no width before the style is applied.
				if (value > 10)
				{
					style.Width = new TeltaTro.Styles.LineWidth((value - 10) / 10.0, TeltaTro.Styles.LineWidthUnit.Point);
				}
				else if (value > 0)
				{
					style.Width = new TeltaTro.Styles.LineWidth(value, TeltaTro.Styles.LineWidthUnit.Pixel);
				}
				style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Width;
				_modifier.Properties[_key].Style.CalloutLine.ApplyStyle(style);
			}
		}

		int IPen.Color
		{
			set
			{
				_modifier.Properties[_key].Attributes |= LabelAttribute.StyleEnabled;
				_modifier.Properties[_key].Style.CalloutLine.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Color;
				TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
				// Alpha is forced to 255 as for the font colours.
				style.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
				style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Color;
				_modifier.Properties[_key].Style.CalloutLine.ApplyStyle(style);
			}
		}

		#endregion


	}

}

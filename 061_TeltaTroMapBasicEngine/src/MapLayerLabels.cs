/*
 * Reaches a feature layer's labels through a single label source and edits that source's default
 * label properties. The constructor searches the map's label layers for a source on the layer's
 * table. If none is found, it appends a new source to a label layer, adding a new label layer when
 * the map has none. The setters write straight to the defaults or the source, without the
 * attribute masks the per-row labels keep. EditLabel hands out a per-row label bound to the same
 * source, and this object serves as its own font and pen.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Text;


namespace TeltaTro.MapBasic.Engine
{
	public class MapLayerLabels : IMapLayerLabels, IFont, IPen
	{
		private const int STYLE_INVERSE = 256;

		private MbEngine _engine;
		private TeltaTro.Mapping.FeatureLayer _layer;
		private TeltaTro.Mapping.LabelSource _labelSourceToUse = null;
		private bool _backgroundcolordefined = false;

		public MapLayerLabels(MbEngine engine, TeltaTro.Mapping.FeatureLayer layer)
		{
			TeltaTro.Mapping.LabelLayer labelLayer = null;
			_layer = layer;
			
			//find a label source with the same label table							

				//Search the map for a label layer with the same table												
				MapLayerEnumerator layers =
					_layer.Map.Layers.GetMapLayerEnumerator(
						MapLayerFilterFactory.FilterByType(typeof(TeltaTro.Mapping.LabelLayer)));
				// Every label layer is visited, and the first matching source in each overwrites
				// the previous pick. So the last layer with a match wins, and labelLayer ends as
				// the last label layer seen.
				foreach (TeltaTro.Mapping.LabelLayer candidateLayer in (IEnumerable)layers)
				{
					labelLayer = candidateLayer;
					IEnumerator matchingSources = labelLayer.Sources.GetEnumerator(
						 LabelSourceFilterFactory.FilterByTable(_layer.Table));
					if (matchingSources.MoveNext())
					{
						_labelSourceToUse = matchingSources.Current as LabelSource;
					}

				}			
			
			//if we didn't find one make one
			if (_labelSourceToUse == null)
			{
				//if we didn't find a label layer make one
				if (labelLayer == null)
				{
					// Added to the map only when it has no label layer at all.
					labelLayer = new TeltaTro.Mapping.LabelLayer();
					_layer .Map.Layers.Add(labelLayer);
				}
				
				//Create a label source for the feature layer's table, and append it to the label layer
				_labelSourceToUse = new LabelSource(_layer.Table);
				labelLayer.Sources.Append(_labelSourceToUse);
			}
			
			// The engine is used later only for the distance unit of zoom ranges.
			_engine = engine;
		}

		#region IMapLayerLabels Members

		bool IMapLayerLabels.Auto
		{
			// Auto maps to the Enabled flag of the default visibility constraint.
			set { ((IVisibilityConstraint)_labelSourceToUse.DefaultLabelProperties.Visibility).Enabled = value; }
		}

		bool IMapLayerLabels.Duplicates
		{
			set { _labelSourceToUse.DefaultLabelProperties.Visibility.AllowDuplicates = value; }
		}

		string IMapLayerLabels.LabelExpression
		{
			set { _labelSourceToUse.DefaultLabelProperties.Caption = value; }
		}

		void IMapLayerLabels.SetVisibility(
			bool value)
		{
			_labelSourceToUse.Enabled = value;
			// With the range check off, the source's Enabled flag alone decides at every zoom.
			_labelSourceToUse.VisibleRangeEnabled = false;
		}

		void IMapLayerLabels.SetVisibilityWithZoom(
			double min, 
			double max, 
			string units)
		{
			_labelSourceToUse.Enabled = true;
			_labelSourceToUse.VisibleRangeEnabled = true;
			// The unit string goes through the engine's ValidateDistanceUnit; the two-argument
			// overload below uses the engine's current DistanceUnit instead.
			_labelSourceToUse.VisibleRange = new TeltaTro.Mapping.VisibleRange(min, true, max, true, _engine.ValidateDistanceUnit(units));
		}

		void IMapLayerLabels.SetVisibilityWithZoom(
			double min,
			double max)
		{
			_labelSourceToUse.Enabled = true;
			_labelSourceToUse.VisibleRangeEnabled = true;
			_labelSourceToUse.VisibleRange = new TeltaTro.Mapping.VisibleRange(min, true, max, true, _engine.DistanceUnit);
		}

		TeltaTro.MapBasic.Engine.IFont IMapLayerLabels.Font
		{
			get
			{
				return this;
			}
		}

		TeltaTro.MapBasic.Engine.IPen IMapLayerLabels.Pen
		{
			get
			{
				return this;
			}
		}

		CalloutLineType IMapLayerLabels.LineType
		{
			set
			{
				// Every value other than Simple yields Arrow; None only turns the line off through
				// Use.
				_labelSourceToUse.DefaultLabelProperties.CalloutLine.Use = (value != CalloutLineType.None);				
				_labelSourceToUse.DefaultLabelProperties.CalloutLine.Type = (value == CalloutLineType.Simple) ?
																			TeltaTro.Text.CalloutLineType.Simple :
																			TeltaTro.Text.CalloutLineType.Arrow;
			}
		}

		int IMapLayerLabels.MaximumNumberOfLabels
		{
			set { _labelSourceToUse.Maximum = value; }
		}

		int IMapLayerLabels.Offset
		{
			set 
			{
				// Clamped to the source's offset limits, so any value above OffsetMaxValue is
				// stored as OffsetMaxValue and any value below OffsetMinValue as OffsetMinValue.
				if (value > LabelSource.OffsetMaxValue)
				{
					_labelSourceToUse.DefaultLabelProperties.Layout.Offset = LabelSource.OffsetMaxValue;
				}
				else if (value < LabelSource.OffsetMinValue)
				{
					_labelSourceToUse.DefaultLabelProperties.Layout.Offset = LabelSource.OffsetMinValue;
				}
				else
				{
					_labelSourceToUse.DefaultLabelProperties.Layout.Offset = value;
				}
			}
		}

		bool IMapLayerLabels.Overlap
		{
			set { _labelSourceToUse.DefaultLabelProperties.Visibility.AllowOverlap = value; }
		}

		bool IMapLayerLabels.Parallel
		{
			set 
			{
				_labelSourceToUse.DefaultLabelProperties.Layout.UseRelativeOrientation = value;
				// The orientation is set to follow the feature whatever the value;
				// UseRelativeOrientation decides whether it applies.
				_labelSourceToUse.DefaultLabelProperties.Layout.RelativeOrientation = RelativeOrientation.FollowFeature;
			}
		}

		bool IMapLayerLabels.PartialSegments
		{
			set 
			{
				_labelSourceToUse.DefaultLabelProperties.Visibility.AllowOutOfView = value;
				// Recalculation on draw is set whatever value is passed.
				_labelSourceToUse.DefaultLabelProperties.ReferencePosition.Recalculate = RecalculateReferencePosition.OnDraw;
			}
		}

		TeltaTro.Text.Alignment IMapLayerLabels.RelativePosition
		{
			set 
			{
				_labelSourceToUse.DefaultLabelProperties.Layout.Alignment = value;
			}
		}


		IMapLayerLabel IMapLayerLabels.EditLabel(
			int rowID)
		{
			// Each call builds a new label object, and that resets the row's entry in the source's
			// selection modifier, so earlier per-row settings for the row are lost.
			return new MapLayerLabel(_labelSourceToUse, rowID);
		}

		#endregion

		#region IFont Members

		int IFont.ForegroundColor
		{
			// Alpha is forced to 255 as in the per-row label, but no style flag is set here.
			set { _labelSourceToUse.DefaultLabelProperties.Style.Font.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value)); }
		}

		int IFont.BackgroundColor
		{
			set 
			{ 
				_labelSourceToUse.DefaultLabelProperties.Style.Font.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
				// Read by the Style setter, so the background colour has to be set first.
				_backgroundcolordefined = true; 
			}
		}

		string IFont.FontName
		{
			set { _labelSourceToUse.DefaultLabelProperties.Style.Font.Name = value; }
		}

		int IFont.Size
		{
			set { _labelSourceToUse.DefaultLabelProperties.Style.Font.Size = value; }
		}

		int IFont.Style
		{
			set 
			{
				// ModifyFont gets true only when a background colour was set earlier and bit 256
				// of the value is clear; its return value is not used here.
				CreateGeometryTask.ModifyFont(_labelSourceToUse.DefaultLabelProperties.Style.Font, value, _backgroundcolordefined && ((value & STYLE_INVERSE) == 0));
			}
		}

		#endregion

		#region IPen Members

		int IPen.Pattern
		{
			set 
			{
				TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
				// The low seven bits give the pattern and bit 128 the interleave flag, so 129
				// gives pattern 1, interleaved.
				style.Pattern = value & 127;
				style.Interleaved = ((value & 128) == 128);
				style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Pattern | TeltaTro.Styles.StyleAttributes.LineAttributes.Interleaved;
				_labelSourceToUse.DefaultLabelProperties.Style.CalloutLine.ApplyStyle(style);
			}
		}

		int IPen.Width
		{
			set 
			{
				TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
				// Above 10 means points offset by 10, so 30 gives 2.0 points; 1 to 10 are pixels;
				// 0 or less assigns no width.
				if (value > 10)
				{
					style.Width = new TeltaTro.Styles.LineWidth((value - 10) / 10.0, TeltaTro.Styles.LineWidthUnit.Point);
				}
				else if (value > 0)
				{
					style.Width = new TeltaTro.Styles.LineWidth(value, TeltaTro.Styles.LineWidthUnit.Pixel);
				}
				style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Width;
				_labelSourceToUse.DefaultLabelProperties.Style.CalloutLine.ApplyStyle(style);
			}
		}

		int IPen.Color
		{
			set 
			{
				TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
				style.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
				style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Color;
				_labelSourceToUse.DefaultLabelProperties.Style.CalloutLine.ApplyStyle(style);
			}
		}

		#endregion
	}
}

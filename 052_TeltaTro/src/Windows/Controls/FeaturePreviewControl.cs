/*
 * Shows a single feature on an embedded map that has no tools, using a shaded feature layer of the
 * current table and a label layer that labels only that feature. Non-mappable tables are treated
 * as none, and SetView rebuilds the layers only when the table differs from the one the current
 * feature layer uses. BrowserFeaturePreviewControl drives it from a browser view, showing the
 * feature of the selected row as the selection changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	public class FeaturePreviewControl : System.Windows.Forms.Control
	{
		Table _table;
		private System.ComponentModel.Container components = null;

		MapControl _mapControl = new MapControl();
		LabelProperties _labelProperties = new LabelProperties();
		SelectionLabelModifier _labelModifier = new SelectionLabelModifier();

		public FeaturePreviewControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The tool set is disposed and removed, leaving the map with no tools.
			_mapControl.Tools.Dispose();
			_mapControl.Tools = null;
			_mapControl.Dock = System.Windows.Forms.DockStyle.Fill;
			base.Controls.Add(_mapControl);

			// These properties go to the previewed feature only; visibility is the only attribute
			// marked as set, and it is on.
			_labelProperties.Attributes = LabelAttribute.VisibilityEnabled;
			_labelProperties.Visibility.Enabled = true;
		}

		public Table Table
		{
			set
			{
				// Setting the same table does nothing; a different one, including null, clears the
				// layers so the next SetView rebuilds them.
				if (_table != value)
				{
					if (value != null && !value.IsMappable)
					{
						_table = null;
					}
					else
					{
						_table = value;
					}
					ResetView();
				}
			}
		}

		public void ResetView()
		{
			_mapControl.Map.Layers.Clear();
		}

		public void SetView(Feature feature)
		{
			Layers layers = _mapControl.Map.Layers;
			MapLayerEnumerator enumerator = layers.GetMapLayerEnumerator(MapLayerFilterFactory.FilterByType(typeof(FeatureLayer)));
			// The table the existing layers were built from, read from the first feature layer;
			// null when there is none.
			Table lastFeatureTable = enumerator.MoveNext() ? (enumerator.Current as FeatureLayer).Table : null;

			// Nothing is drawn for a feature without geometry, or when the table was cleared while
			// layers from another table remain.
			if (feature.Geometry == null ||
				(_table == null && _table != lastFeatureTable))
			{
				ResetView();
				return;
			}

			// Default labels are hidden, so only a feature given properties through the selection
			// modifier is labelled.
			if (_table != lastFeatureTable)
			{
				ResetView();
				LabelLayer labelLayer = new LabelLayer();
				_mapControl.Map.Layers.Add(labelLayer);
				LabelSource labelSource = new LabelSource(_table);
				labelLayer.Sources.Append(labelSource);
				labelSource.DefaultLabelProperties.Style.Font.Name = "Arial";
				labelSource.DefaultLabelProperties.Style.Font.FontWeight = FontWeight.Normal;
				labelSource.DefaultLabelProperties.Style.Font.TextEffect = TextEffect.Halo;
				labelSource.DefaultLabelProperties.Visibility.Enabled = false;
				labelSource.Modifiers.Append(_labelModifier);

				FeatureLayer layer = new FeatureLayer(_table);
				_mapControl.Map.Layers.Add(layer);
				FeatureOverrideStyleModifier styleModifier = new FeatureOverrideStyleModifier();
				layer.Modifiers.Append(styleModifier);
				styleModifier.Style.AreaStyle.Interior = new SimpleInterior(0, Color.FromArgb(255, 230, 220, 200));
				styleModifier.Style.AreaStyle.Interior.Attributes = TeltaTro.Styles.StyleAttributes.InteriorAttributes.Color;
			}

			// The modifier holds only the current feature, so the previous one loses its label.
			_labelModifier.Properties.Clear();
			_labelModifier.Properties.Add(feature, _labelProperties);

			// A point is centred on its centroid at a fixed zoom of 1000; every other type, listed
			// or not, is fitted to the feature.
			switch (feature.Geometry.Type)
			{
				case GeometryType.Point:
					_mapControl.Map.SetView(feature.Geometry.Centroid, feature.Geometry.CoordSys, 1000);
					break;
				case GeometryType.LineString:
				case GeometryType.MultiCurve:
				default:
					_mapControl.Map.SetView(feature);
					break;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnResize(System.EventArgs e)
		{
			// A LinearGradientBrush cannot be built from an empty rectangle, so a zero-sized
			// control keeps its old brush.
			if (this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
			{
				_mapControl.Map.BackgroundBrush = new LinearGradientBrush(this.ClientRectangle,
					Color.LightSlateGray,
					Color.FromArgb(255, 159, 176, 193),
					90, true);
			}

			base.OnResize (e);
		}
	}

	public class BrowserFeaturePreviewControl : FeaturePreviewControl
	{
		TeltaTro.Browser.Windows.Application.IBrowserDocumentView _browserDocumentView;

		public BrowserFeaturePreviewControl()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (_browserDocumentView != null)
				{
					_browserDocumentView.BrowserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(Selection_Changed);
				}
			}
			base.Dispose (disposing);
		}

		public TeltaTro.Browser.Windows.Application.IBrowserDocumentView BrowserDocumentView
		{
			set
			{
				// Moves the selection subscription from the old view to the new one, then shows
				// the new view's selection at once.
				if (_browserDocumentView != null)
				{
					_browserDocumentView.BrowserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(Selection_Changed);
				}
				_browserDocumentView = value;
				if (_browserDocumentView != null)
				{
					_browserDocumentView.BrowserControl.Selection.Changed += new BrowserSelectionChangedEventHandler(Selection_Changed);
				}
				UpdateView();
			}
		}

		private void UpdateView()
		{
			if (_browserDocumentView != null)
			{
				TeltaTro.Browser.ITableBrowserData tableData = TeltaTro.Browser.BrowserDataFactory.GetTableBrowserData(
					_browserDocumentView.BrowserControl.Data);
				if (tableData != null)
				{
					this.Table = tableData.Table;
					// Only a cell selection with no whole columns picks a feature; any other
					// selection clears the preview.
					if (_browserDocumentView.BrowserControl.Selection.SelectedColumns.Length == 0 &&
						_browserDocumentView.BrowserControl.Selection.SelectedCells.Length > 0)
					{
						foreach (TeltaTro.Browser.Windows.BrowserRange range in _browserDocumentView.BrowserControl.Selection.SelectedCells)
						{
							for (int row = range.Top; row <= range.Bottom; row++)
							{
								// Row 0 is skipped, and grid row r is data row r - 1 for ToKey.
								// The break leaves only the row loop, so each range sets the view
								// from its first data row, and the last range's feature stays
								// shown.
								if (row != 0)
								{
									Key key = tableData.ToKey(row - 1);
									this.SetView(new Feature(tableData.Table, key));
									break;
								}
							}
						}
					}
					else
					{
						this.ResetView();
					}
				}
			}
			else
			{
				// Without a view there is no table, which also clears the layers.
				this.Table = null;
			}

		}

		private void Selection_Changed(object sender, BrowserSelectionChangedEventArgs e)
		{
			this.UpdateView();
		}

	}
}

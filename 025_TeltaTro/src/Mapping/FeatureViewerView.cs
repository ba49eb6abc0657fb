using TeltaTro.Engine;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A single view of a FeatureViewer's "Previous Views" lists.  Used to store the center and zoom of
	/// the map for save/retrieval in the FeatureViewer's previous list.
	/// </summary>
	[System.Serializable]
	public class FeatureViewerView
	{
		/// <summary>
		/// Zoom and center are fixed at construction; only Name can change afterwards. All three
		/// fields are serialized with the class.
		/// </summary>
		private Geometry.Distance _zoom;
		private Geometry.DPoint _center;
		private string _name;

		/// <summary>
		/// Constructor for new FeatureViewerView... takes a center point and a zoom.
		/// </summary>
		/// <param name="center">A <see cref="Geometry.DPoint"/>representng the center on the custom coordinate system.</param>
		/// <param name="zoom">A <see cref="Geometry.Distance"/>representing the desired zoom level.
		/// </param>
		public FeatureViewerView(Geometry.DPoint center, Geometry.Distance zoom)
		{
			_zoom = zoom;
			_center = center;
			// The default name is built once, from the values just stored. Later changes to Name
			// replace it.
			_name = DefaultViewName();
		}

		/// <summary>
		/// Gets the zoom level for this viewer view.
		/// </summary>
		public Geometry.Distance Zoom
		{
			get
			{
				return _zoom;
			}
		}

		/// <summary>
		/// Gets the center point.
		/// </summary>
		public Geometry.DPoint Center
		{
			get
			{
				return _center;
			}
		}

		/// <summary>
		/// Builds a default name for this view based on its zoom and center point.  
		/// </summary>
		/// <returns>A string representing the default name.</returns>
		private string DefaultViewName()
		{
			// N2 gives two decimals with the current culture's separators. For example, 1234.5
			// becomes "1,234.50" in English cultures.
			return string.Format(Session.Current.Resources.GetString("TeltaTro.Mapping.MapViews.DefaultName"),
				_zoom.Value.ToString("N2"), _zoom.Unit, _center.x.ToString("N2"), _center.y.ToString("N2"));
		}

		/// <summary>
		/// Gets or sets the name of this view.
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		
		#region ToString
		/// <summary>
		/// Special implementation of the <see cref="FeatureViewerView.ToString()"/> method.
		/// </summary>
		/// <returns>The name of this view.</returns>
		public override string ToString()
		{
			// Lists of previous views display this name.
			return this.Name;
		}
		#endregion
	}
}

using System;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Factory class for creating LegendFrame objects. 
	/// </summary>
	public sealed class LegendFrameFactory
	{
		// Hide the constructor to prevent the creation of an instance of this class.
		private LegendFrameFactory()
		{
		}

		/// <overloads>
		/// <summary>
		/// Creates a ThemeLegendFrame object.
		/// </summary>
		/// <param name="theme">An Theme object. </param>
		/// <returns>ThemeLegendFrame</returns>
		/// </overloads>
		public static ThemeLegendFrame CreateThemeLegendFrame(TeltaTro.Mapping.Thematics.ITheme theme)
		{
			return CreateThemeLegendFrame(null,  null,  theme);
		}

		/// <summary>
		/// Creates a ThemeLegendFrame object.
		/// </summary>
		/// <param name="name">Legend frame name.</param>
		/// <param name="alias">Legend frame alias.</param>
		/// <param name="theme">An Theme object. </param>
		/// <returns>ThemeLegendFrame</returns>
		/// <exclude />
		public static ThemeLegendFrame CreateThemeLegendFrame(string name, string alias, TeltaTro.Mapping.Thematics.ITheme theme)
		{
			// Frames made here have no legend yet; adding one to a LegendFrames attaches it and
			// gives it an alias when none was set.
			return new ThemeLegendFrame(name, alias, null, theme);
		}

		/// <overloads>
		/// <summary>
		/// Creates a CartographicFrame object.
		/// </summary>
		/// <param name="layer">FeatureLayer for the CartographicFrame.</param>
		/// <param name="styleAttrColumn">Style attribute column.</param>
		/// <param name="rowTextSource">Row text source.</param>
		/// <param name="rowTextSourceType">Row text source type.</param>
		/// <returns>CartographicLegendFrame
		/// </returns>
		/// </overloads>
		public static CartographicLegendFrame CreateCartographicLegendFrame(FeatureLayer layer, string styleAttrColumn, string rowTextSource, RowTextSourceType rowTextSourceType)
		{
			return CreateCartographicLegendFrame(null, null, layer, styleAttrColumn, rowTextSource, rowTextSourceType);
		}

		/// <summary>
		/// Creates a CartographicFrame object.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="alias"></param>
		/// <param name="layer">FeatureLayer for the CartographicFrame.</param>
		/// <param name="styleAttrColumn">Style attribute column.</param>
		/// <param name="rowTextSource">Row text source.</param>
		/// <param name="rowTextSourceType">Row text source type.</param>
		/// <returns>CartographicLegendFrame
		/// </returns>
		/// <exclude />
		public static CartographicLegendFrame CreateCartographicLegendFrame(string name, string alias, FeatureLayer layer, string styleAttrColumn, string rowTextSource, RowTextSourceType rowTextSourceType)
		{
			return new CartographicLegendFrame(name, alias, null, layer, styleAttrColumn, rowTextSource, rowTextSourceType);
		}

		/// <summary>
		/// Creates a CartographicFrame object.
		/// </summary>
		/// <param name="layer">FeatureLayer for the CartographicFrame.</param>
		/// <param name="rowTextSource">Row text source.</param>
		/// <param name="rowTextSourceType">Row text source type.</param>
		/// <returns>CartographicLegendFrame
		/// </returns>
		public static CartographicLegendFrame CreateCartographicLegendFrame(FeatureLayer layer, string rowTextSource, RowTextSourceType rowTextSourceType)
		{
			return CreateCartographicLegendFrame(null, null, layer, rowTextSource, rowTextSourceType);
		}

		/// <summary>
		/// Creates a CartographicFrame object.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="alias"></param>
		/// <param name="layer">FeatureLayer for the CartographicFrame.</param>
		/// <param name="rowTextSource">Row text source.</param>
		/// <param name="rowTextSourceType">Row text source type.</param>
		/// <returns>CartographicLegendFrame
		/// </returns>
		/// <exclude />
		public static CartographicLegendFrame CreateCartographicLegendFrame(string name, string alias, FeatureLayer layer, string rowTextSource, RowTextSourceType rowTextSourceType)
		{
			return new CartographicLegendFrame(name, alias, null, layer, rowTextSource, rowTextSourceType);
		}

		/// <overloads>
		/// <summary>
		/// Adds a row to the legend frame containing the layer's ID and name as the text and showing all its features using the override style symbol. 
		/// </summary>
		/// <remarks>Throws if the layer does not have a defined style.</remarks>
		/// <param name="layer">FeatureLayer for the CartographicFrame.</param>
		/// <returns>CartographicLegendFrame
		/// </returns>
		/// </overloads>
		public static CartographicLegendFrame CreateCartographicLegendFrame(FeatureLayer layer)
		{
			return CreateCartographicLegendFrame(null, null, layer);
		}

		/// <summary>
		/// Adds a row to the legend frame containing the layer's <paramref name="name"/> 
		/// and <paramref name="alias"/> as the text and showing all its features using the 
		/// override style symbol. 
		/// </summary>
		/// <param name="name"></param>
		/// <param name="alias"></param>
		/// <param name="layer">FeatureLayer for the CartographicFrame.</param>
		/// <returns>CartographicLegendFrame
		/// </returns>
		/// <exclude/>
		public static CartographicLegendFrame CreateCartographicLegendFrame(string name, string alias, FeatureLayer layer)
		{
			return new CartographicLegendFrame(name, alias, null, layer);
		}

		/// <overloads>
		/// <summary>
		/// Creates a CustomLegendFrame object.  This method differs from the other
		/// factory methods in that it creates a standalone frame even if the frame is
		/// added to a legend.
		/// </summary>
		/// <param name="name">Legend frame name.</param>
		/// <param name="alias">Legend frame alias.</param>
		/// <param name="legendRows">Legend rows.</param>
		/// <returns>LegendFrame
		/// </returns>
		/// </overloads>
		public static LegendFrame CreateCustomLegendFrame(string name, string alias, CustomLegendFrameRow[] legendRows)
		{
			return CreateCustomLegendFrame(name, alias, legendRows, false, false);
		}

		/// <overloads>
		/// <summary>
		/// Creates a CustomLegendFrame object.  This method differs from the other
		/// factory methods in that it creates a standalone frame even if the frame is
		/// added to a legend.
		/// </summary>
		/// <param name="name">Legend frame name.</param>
		/// <param name="alias">Legend frame alias.</param>
		/// <param name="legendRows">Legend rows.</param>
		/// <param name="singleLegendStyleSampleColumn">Defines whether all the legend swatches should be displayed in a single column, or in multiple columns if there is sufficient room.</param>
		/// <param name="squareLegendStyleSample">Defines whether all the legend swatches should be displayed as a square, or with a maximum width</param>
		/// <returns>LegendFrame
		/// </returns>
		/// </overloads>
		public static LegendFrame CreateCustomLegendFrame(string name, string alias, CustomLegendFrameRow[] legendRows,
															bool singleLegendStyleSampleColumn,
															bool squareLegendStyleSample)
		{
			// Check that the list of rows is given and not empty
			if (legendRows == null)
				throw new ArgumentNullException();

			if (legendRows.Length == 0)
				throw new ArgumentException();

			// Check if any of the elements in the list of rows are null
			for (int i = 0; i < legendRows.Length; i++)
				if (legendRows[i] == null)
					throw new ArgumentException();

			// The rows array is passed as given, not copied.
			return new CustomLegendFrame(name, alias, null, legendRows, singleLegendStyleSampleColumn, squareLegendStyleSample);
		}
	}
}

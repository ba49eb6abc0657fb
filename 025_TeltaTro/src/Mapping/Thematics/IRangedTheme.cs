using System.Drawing;

namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	///     Defines ranged thematic, including styles and various distribution methods.
	///     A Theme is a set of graphical ranges and styles to fill them, used to display
	///     a user defined field in a visual map, according to criteria specified by that
	///     field in the source table.
	/// </summary>
	public interface IRangedTheme : IModifierTheme
	{
		/// <summary>
		///     Recalculates the theme based on the distribution method
		///     and expression, according to the current color and size
		///     spread. The theme range breaks, bins, and minimum and
		///     maximum are all recalculated and the theme is invalidate()'d
		///     for redrawing in the associated map.
		/// </summary>
		void Recompute();

		/// <summary>
		///     Recalculates the theme based on a change in color or size
		///     spread method, without recomputing the theme range breaks.
		///     The theme is invalidate()'d for redrawing in the associated map.
		/// </summary>
		void RecomputeStyles();

		/// <summary>
		///     Gets or sets whether the theme should allow empty ranges.
		///     Empty ranges will not be displayed, and have the same result
		///     on the map as excluding a range.
		/// </summary>
		bool AllowEmptyRanges { get; set; }

		/// <summary>
		///     Gets or sets the method the color is calculated between the low and
		///     high colors of the theme.  The color may be calculated based on RGB
		///     or HSV interpolation between the high and low colors of the theme.
		/// </summary>
		Thematics.ColorSpreadMethod ColorSpreadBy { get; set; }

		/// <summary>
		///     Gets or sets the method the size is calculated between the low and
		///     high sizes of the theme.  The size may be calculated based on a constant,
		///     square root, or log interpolation between the high and low sizes.
		/// </summary>
		SizeSpreadMethod SizeSpreadBy { get; set; }

		/// <summary>
		///     Gets or sets the method of distribution of the contents of the
		///     expression to the different Ranges of feature styles.
		/// </summary>
		DistributionMethod Distribution { get; set; }

		/// <summary>
		///     Gets or sets to true if Inflection method is being used.
		/// </summary>
		bool Inflected { get; set; }

		/// <summary>
		///     Gets or sets the Inflection color which is applied to any range depending on the InflectionMethodType.
		/// </summary>
		System.Drawing.Color InflectionColor { get; set; }

		/// <summary>
		///     Gets or sets the bin/bucket index into which the Inflection color will be applied.
		/// </summary>
		int InflectionIndex { get; set; }

		/// <summary>Returns true if rounding is in effect.</summary>
		bool Rounding { get; }

		/// <summary>
		///     This represents the interval between bins. The interval is applied to 
		///     the default computed values for each bin.  If rounding is not enabled this
		///     value has no affect.
		/// </summary>
		double RoundBy { get; set; }

		/// <summary>
		///     Gets or sets what the theme should use for the attributes of the style it renders.
		///     Size, Color, or both.
		/// </summary>
		SpreadByPart SpreadBy { get; set; }
		
		/// <summary>
		///     Gets or sets the expression used to generate this thematic.
		/// </summary>
		string QuantileExpression { get; set; }

		/// <summary>
		///     Gets or sets the NumericMinimum of the theme.  The NumericMinimum is the math minimum or smallest value
		///     of the numbers in Table after executing the expression. If evalauting the expressions does not result in a number
		///     an attempt will be made to convert the result to a double.
		/// </summary>
		double NumericMin { get; set; }

		/// <summary>
		///     Gets or sets the NumericMaximum of the theme.  The NumericMaximum is the math maximum or largest value
		///     of the available result after executing the expression. If evalauting the expressions does not result in a
		///     number an attempt will be made to convert the result to a double.
		/// </summary>
		double NumericMax { get; set; }

		/// <summary>
		///     Gets or sets whether the Minimum and Maximum were user defined, and therefore will not change when expression is changed.
		///     You only want to set this to true when using the QuantileExpression.
		/// </summary>
		bool UserDefinedMinMax { get; set; }
	}
}

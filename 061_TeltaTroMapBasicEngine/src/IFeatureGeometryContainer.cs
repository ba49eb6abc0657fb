using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
	/// <summary>
	/// Interface for an object that contains geometry objects (FeatureGeometry)
	/// </summary>
	internal interface IFeatureGeometryContainer
	{
		#region FeatureCoordSys

		/// <summary>
		/// A getter for the feature's CoordSys
		/// </summary>
		CoordSys FeatureCoordSys { get; }
		#endregion

		#region AddFeature()
		/// <summary>
		/// A method to add a Feature into the container's layer
		/// (cosmetic layer in this case).
		/// </summary>
		/// <param name="feature">The feature to add</param>
		/// <param name="style">The style to add it with</param>
		void AddFeature(FeatureGeometry feature, Style style);

		#endregion

		#region CreateText()
		/// <summary>
		/// A method to create text objects within the specified container
		/// </summary>
		/// <param name="bounds">The bounds of the text</param>
		/// <param name="caption">The text display</param>
		/// <param name="angle">The text angle</param>
		/// <param name="font">The text font</param>
		LegacyText CreateText(DRect bounds, string caption, double angle, Font font);

		#endregion

		#region DistanceType
		/// <summary>
		/// A property for containing and retrieving distance information
		/// </summary>
		DistanceType DistanceType { get; }

		#endregion

		#region DistanceUnit
		/// <summary>
		/// A property for containing the distnace unit
		/// </summary>
		DistanceUnit DistanceUnit { get; }

		#endregion
	}
}

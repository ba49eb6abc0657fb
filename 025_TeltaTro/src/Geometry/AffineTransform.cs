namespace TeltaTro.Geometry
{
	using System;

	/// <summary>
	/// Represents an affinetransformation of a coordinate system.
	/// </summary>
	/// <remarks>
	/// The affinetransformation is generically referred to as an 
	/// <i>Rectangular Adjustment</i>. The system was designed for fixing 
	/// coordinate data that could not otherwise be transformed to the 
	/// parameters of its target coordinate system. The system was also 
	/// designed to allow redirection of display 
	/// to map spatial objects with unknown or not-yet-known geographic 
	/// referencing to different locations.
	/// It is capable of handling both local distortions and 
	/// shifting and scaling. of the coordinate systems to whichi is applied.To define the transformation, you need three 
	/// corresponding points, that is, three points with known coordinates measured in your 
	/// local coordinate system input  and the three
	/// points with the known coordinates measured in units of the outputCoordSysBounds or longlat.
	/// 
	/// The affine transformation is applied to a coordinate system by calling 
	/// TableInfo.CoordSys.Rectangularize(Bounds bounds, TeltaTro.Geometry.AffineTransform
	///		transform) <see cref="TeltaTro.Geometry.AffineTransform"/>
	/// </remarks>
	public sealed class AffineTransform
	{
		/// <summary>
		/// Parameter <b>A</b> of the affine transformation 
		/// that calibrates a coordinate system to a model for adjusting  
		/// local distortions.
		/// </summary>
		/// <remarks>
		/// This parameter is the calculated by the affine
		/// transformation.
		/// It is used with parameter F to offset the transformed
		/// point.
		/// </remarks>
		public double A
		{
			// A is stored as _Beta0. The letters A to F map in order onto _Beta0 to _Beta5.
			get
			{
				return _AffineInfo._Beta0;
			}
		}

		/// <summary>
		/// Parameter <b>B</b> of the affine transformation 
		/// that calibrates a coordinate system to a model for adjusting  
		/// local distortions.
		/// </summary>
		/// <remarks>
		/// This parameter is used with parameter C to offset the 
		/// transformed X coordinate.
		/// </remarks>
		public double B
		{
			get
			{
				return _AffineInfo._Beta1;
			}
		}

		/// <summary>
		/// Parameter <b>C</b> of the affine transformation 
		/// that calibrates a coordinate system to a model for adjusting  
		/// local distortions.
		/// </summary>
		/// <remarks>
		/// This parameter is used with parameter B to offset the
		/// transformed X coordinate.
		/// </remarks>
		public double C
		{
			get
			{
				return _AffineInfo._Beta2;
			}
		}

		/// <summary>
		/// Parameter <b>D</b> of the affine transformation 
		/// that calibrates a coordinate system to a model for adjusting  
		/// local distortions.
		/// </summary>
		/// <remarks>
		/// This parameter is used with parameter E to offset the 
		/// transformed Y coordinate.
		/// </remarks>
		public double D
		{
			get
			{
				return _AffineInfo._Beta3;
			}
		}

		/// <summary>
		/// Parameter <b>E</b> of the affine transformation 
		/// that calibrates a coordinate system to a model for adjusting  
		/// local distortions.
		/// </summary>
		/// <remarks>
		/// This parameter is used with parameter D to offset the
		/// transformed Y coordinate.
		/// </remarks>
		public double E
		{
			get
			{
				return _AffineInfo._Beta4;
			}
		}

		/// <summary>
		/// Parameter <b>F</b> of the affine transformation 
		/// that calibrates a coordinate system to a model for adjusting  
		/// local distortions.
		/// </summary>
		/// <remarks>
		/// This parameter is calculated by the affine
		/// transformation.
		/// It is used with parameter A to offset the transformed
		/// point.
		/// </remarks>
		public double F
		{
			get
			{
				return _AffineInfo._Beta5;
			}
		}

		/// <summary>Gets then transformation unit. </summary>
		public DistanceUnit Units
		{
			get
			{
				return _Units;
			}
		}

		/// <summary>
		/// The coordinate system code exchanges the native struct directly through this property.
		/// </summary>
		internal TeltaTro.CoordSysWrapper.AffineInfo AffineInfo
		{
			get
			{
				return this._AffineInfo;
			}
			set
			{
				this._AffineInfo = value;
			}
		}

		internal void SetUnits( DistanceUnit Units )
		{
			this._Units = Units;
		}

		private TeltaTro.CoordSysWrapper.AffineInfo _AffineInfo;
		private DistanceUnit _Units;

		/// <summary>
		/// Creates an instance of a Affine Transformation. 
		/// </summary>
		/// <param name="Units">Projection measurement units of the tranaformation.</param>
		/// <param name="A">Parameter A of the TeltaTro formula for the AffineTransformation.</param>
		/// <param name="B">Parameter B of the TeltaTro formula for the AffineTransformation.</param>
		/// <param name="C">Parameter C of the TeltaTro formula for the AffineTransformation.</param>
		/// <param name="D">Parameter D of the TeltaTro formula for the AffineTransformation.</param>
		/// <param name="E">Parameter E of the TeltaTro formula for the AffineTransformation.</param>
		/// <param name="F">Parameter F of the TeltaTro formula for the AffineTransformation.</param>
		internal AffineTransform( DistanceUnit Units, double A, double B, double C, double D, double E, double F)
		{
			_AffineInfo = new TeltaTro.CoordSysWrapper.AffineInfo();
			_AffineInfo._Beta0 = A;
			_AffineInfo._Beta1 = B;
			_AffineInfo._Beta2 = C;
			_AffineInfo._Beta3 = D;
			_AffineInfo._Beta4 = E;
			_AffineInfo._Beta5 = F;
			_Units = Units;
			// The inverse (alpha) coefficients are derived from the betas. A degenerate transform
			// that cannot be inverted throws ArgumentException.
			if (!TeltaTro.CoordSysWrapper.mCoordSys.CalcAffineAlphas(ref _AffineInfo))
				throw new System.ArgumentException( TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.DegenerateAffineTransformation"));
		}

		/// <summary>  
		/// Null constructor
		/// </summary>
		internal AffineTransform()
		{
			// The identity transform sets only the two scale terms to 1; all other alphas and
			// betas stay 0. _Units keeps its default value.
			this._AffineInfo._Alpha4 = this._AffineInfo._Alpha0 = 1.0;
			this._AffineInfo._Beta4 = this._AffineInfo._Beta0 = 1.0;
		}
	}
}

using System;

namespace TeltaTro.Raster
{
	/// <summary>
	///	Summary description for GridInfo.
	/// </summary>
	public class GridInfo : TeltaTro.Raster.RasterInfo, System.ICloneable
	{
		/// <summary>
		/// Used to contruct a GridInfo object without reading data from the file
		/// </summary>
		/// <param name="nWidth"> cell wdth of grid </param>
		/// <param name="nHeight"> cell height of grid </param>
		/// <param name="dMinValue"> min range of grid </param>
		/// <param name="dMaxValue"> max range of grid </param>
		/// <param name="hasHillshade"> grid has hillshade data </param>
		/// <param name="csys"> coordsys of grid </param>
		/// <param name="MBR"> bounds of grid </param>
		/// <param name="aRasterControlPoints"> grid registration control points </param>
		/// <param name="aRealWorldControlPoints"> grid registration control points </param>
		/// <returns> GridInfo object </returns>
		public GridInfo(int nWidth, int nHeight, double dMinValue, double dMaxValue, bool hasHillshade, TeltaTro.Geometry.CoordSys csys, TeltaTro.Geometry.DRect MBR, TeltaTro.Geometry.DPoint[] aRasterControlPoints, TeltaTro.Geometry.DPoint[] aRealWorldControlPoints)
			: base(nWidth, nHeight, TeltaTro.Raster.RasterInfo.ImageClass.RGB, csys, MBR, aRasterControlPoints, aRealWorldControlPoints)
		{
			// The base is always constructed as an RGB image class, whatever the grid's value
			// range.
			this._dMinValue = dMinValue;
			this._dMaxValue = dMaxValue;
			this._hasHillshade = hasHillshade;
		}

		/// <summary>
		/// Constructor for reading data from a file.
		/// </summary>
		/// <param name="mGridInfo"></param>
		internal GridInfo(RasterWrapper.mGridImageInfo mGridInfo) : base(mGridInfo)
		{
			// Range and hillshade are read from the native info once, at construction. Later
			// changes to the file are not reflected here.
			this._dMinValue = mGridInfo.MinValue();
			this._dMaxValue = mGridInfo.MaxValue();
			this._hasHillshade = mGridInfo.ContainHillshade();
		}


		/// <summary>
		/// MinValue of grid, (contains null values if uchIsNull is set)
		/// </summary>
		public double MinValue
		{
			get {return this._dMinValue;}
			set {this._dMinValue = value;}
		}

		/// <summary>
		/// MaxValue of grid, (contains null values if uchIsNull is set)
		/// </summary>
		public double MaxValue
		{
			get {return this._dMaxValue;}
			set {this._dMaxValue = value;}
		}

		/// <summary>
		/// Weather the grid has hillshade 
		/// </summary>
		public bool HasHillshade
		{
			get {return this._hasHillshade;}
		}
	
		/// <summary>
		/// Override of Raster.ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The hillshade flag is left out, so two instances can print the same text and still
			// be unequal.
			return base.ToString() + " MinVal: " + this.MinValue + " MaxVal: " + this.MaxValue;
		}

		/// <summary>
		/// Implements Object.Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Casting to GridInfo forces the overloaded ==, which handles null without recursing
			// into Equals.
			GridInfo objRight = obj as TeltaTro.Raster.GridInfo;
			if (objRight == (TeltaTro.Raster.GridInfo)null)
				return false;
    
			if (!base.Equals(objRight))
				return false;

			// Exact double comparison. A NaN range makes an instance unequal even to itself.
			if (this.MaxValue != objRight.MaxValue)
				return false;
			
			if (this.MinValue != objRight.MinValue)
				return false;

			if (this.HasHillshade != objRight.HasHillshade)
				return false;
			
			return true;
		}

		/// <summary>
		/// Implements Object.GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashes the same fields that Equals compares, so equal instances hash equally.
			return (base.GetHashCode() ^ this.MinValue.GetHashCode() ^ this.MaxValue.GetHashCode() ^ this.HasHillshade.GetHashCode());
		}

		/// <summary>
		/// Overloops the == operator so that we will make a deep comparison
		/// of our fields rather than a refferecce comparison.
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static bool operator ==(GridInfo lhs, GridInfo rhs)
		{   
			// The object casts force reference comparison. Using == on GridInfo here would call
			// this operator again and never end.
			if ((object)lhs == null && (object)rhs == null)
				return true; // both null therefore "equal"
		
			if ((object)lhs == null || (object)rhs == null)
				return false; // one is right, so "not equal"
   
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Overloops the != operator so that we will make a deep comparison
		/// of our fields rather than a refferecce comparison.
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static bool operator !=(GridInfo lhs, GridInfo rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		///  Clone Method
		/// </summary>
		/// <returns></returns>
		public Object Clone()
		{
			// The constructor shares the control-point arrays and other references with this
			// instance, so the copy is shallow.
			return new GridInfo(Width,Height,this.MinValue, this.MaxValue,this.HasHillshade, this.CSys, this.MBR, this.RasterControlPoints, this.RealWorldControlPoints);
		}

		private double _dMinValue;
		private double _dMaxValue;
		private bool _hasHillshade;
	}
}

namespace TeltaTro.Geometry
{
	using System;

	/// <summary>
	/// Defines a datum for a projected coordinate system.  
	/// </summary>
	/// <remarks>
	/// Creates a datum parameterized with the specified values.
	/// </remarks>
	/// <param name="ellipsoid">
	///		reference ellipsoid for this datum
	///		<see cref="TeltaTro.Geometry.Ellipsoid"/> 
	/// </param>
	/// <param name="shiftX">
	///		reference origin shift in the X direction
	/// </param>
	/// <param name="shiftY">
	///		reference origin shift in the Y direction
	/// </param>
	/// <param name="shiftZ">
	///		reference origin shift in the Z direction
	/// </param>
	/// <param name="rotateX">
	///		x adjustment to prime meridian
	/// </param>
	/// <param name="rotateY">
	///		y adjustment to prime meridian
	/// </param>
	/// <param name="rotateZ">
	///		z adjustment to prime meridian
	/// </param>
	/// <param name="scaleAdjust">
	///		scale distortion
	/// </param>
	/// <param name="primeMeridian">
	///		the longitude of the 0 meridian for a datum.
	/// </param>
	/// <seealso cref="TeltaTro.Geometry.Ellipsoid"/>
	public sealed class Datum
	{
		/// <summary>
		/// ellipsoid parameter 
		/// </summary>
		/// <returns>
		/// known values as an <see cref="TeltaTro.Geometry.Ellipsoid"/> enum <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public Ellipsoid Ellipsoid
		{
			get
			{
				return (Ellipsoid)this._DatumInfo.Ellipsoid;
			}
		}

		/// <summary>
		/// prime meridian parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double PrimeMeridian
		{
			get
			{
				return this._DatumInfo.PrimeMeridian;
			}
		}

		/// <summary>
		/// ShiftX parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double ShiftX
		{
			get
			{
				return this._DatumInfo.ShiftX;
			}
		}

		/// <summary>
		/// ShiftY parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double ShiftY
		{
			get
			{
				return this._DatumInfo.ShiftY;
			}
		}

		/// <summary>
		/// ShiftZ parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double ShiftZ
		{
			get
			{
				return this._DatumInfo.ShiftZ;
			}
		}

		/// <summary>
		/// RotateX parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double RotateX
		{
			get
			{
				return this._DatumInfo.RotateX;
			}
		}

		/// <summary>
		/// RotateY parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double RotateY
		{
			get
			{
				return this._DatumInfo.RotateY;
			}
		}

		/// <summary>
		/// RotateZ parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double RotateZ
		{
			get
			{
				return this._DatumInfo.RotateZ;
			}
		}

		/// <summary>
		/// ScaleAdjust parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double ScaleAdjust
		{
			get
			{
				return this._DatumInfo.ScaleAdjust;
			}
		}

		/// <summary>
		/// SemiMajorAxis parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double SemiMajorAxis
		{
			get
			{
				return this._EllipsoidInfo.a;
			}
		}


		/// <summary>
		/// SemiMinorAxis parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double SemiMinorAxis
		{
			get
			{
				// Semi-minor axis is b = a(1 - f). For example, a = 6378137 and f ≈ 1/298.257 give
				// b ≈ 6356752.
				return this._EllipsoidInfo.a *  (1.0 - this._EllipsoidInfo.f);
			}
		}


		/// <summary>
		/// Flattening parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double Flattening
		{
			get
			{
				return this._EllipsoidInfo.f;
			}
		}

		/// <summary>
		/// Eccentricity parameter 
		/// </summary>
		/// <returns>
		/// known values as an double <br/>
		/// or custom value if this datum is custom.
		/// </returns>
		public double Eccentricity
		{
			get
			{
				// The native struct stores eccentricity squared, so the eccentricity is its square
				// root.
				return Math.Sqrt(this._EllipsoidInfo.e2);
			}
		}


		/// <summary>
		/// Compares two <see cref="TeltaTro.Geometry.Datum"/> for equality by comparing property 
		/// values and their types.
		/// </summary>
		/// <param name="lhs">
		/// A <see cref="TeltaTro.Geometry.Datum"/> to compare.  
		/// </param>
		/// <param name="rhs">
		/// A <see cref="TeltaTro.Geometry.Datum"/> to compare.
		/// </param>
		/// <returns>
		/// Returns true if the two Datums are equal, false otherwise. 
		/// </returns>
		public static bool operator ==(Datum lhs, Datum rhs) 
		{ 
			if ((object)lhs == null && (object)rhs == null)
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Compares two <see cref="TeltaTro.Geometry.Datum"/> for inequality by comparing property 
		/// values and their types.
		/// </summary>
		/// <param name="lhs">
		/// A <see cref="TeltaTro.Geometry.Datum"/> to compare.  
		/// </param>
		/// <param name="rhs">
		/// A <see cref="TeltaTro.Geometry.Datum"/> to compare.
		/// </param>
		/// <returns>
		/// Returns true if the two Datums are not equal, false otherwise. 
		/// </returns>
		public static bool operator !=(Datum lhs, Datum rhs) { return !(lhs == rhs); }


		/// <summary>
		/// Used to determine if a <see cref="TeltaTro.Geometry.Datum"/> is equal 
		/// to the specified object.
		/// The types and all propery values are checked for equality.
		/// </summary>
		/// <param name="obj">
		/// object to check for equality
		/// </param>
		/// <returns>
		/// bool true if equals; false otherwise
		/// </returns>
		public override bool Equals(object obj)
		{
			Datum d = obj as Datum;

			if (d == null)
				return false;

			// Doubles are compared exactly, so values that differ only by rounding count as
			// unequal. Ellipsoid axis data is not compared, since the ellipsoid ID stands for it.
			if (d.Ellipsoid == this.Ellipsoid &&
				d.ShiftX == ShiftX && d.ShiftY == ShiftY &&
				d.ShiftZ == ShiftZ &&
				d.RotateX == RotateX && d.RotateY == RotateY &&
				d.RotateZ == RotateZ && d.ScaleAdjust == ScaleAdjust &&
				d.PrimeMeridian == PrimeMeridian)
				return true;
			return false;
		}

		/// <summary>
		/// A hash function to return a unique value for the instance of the object
		/// </summary>
		/// <returns>
		/// int hash code for the instance
		/// </returns>
		public override int GetHashCode()
		{ 
			// Hashing by ellipsoid alone agrees with Equals, because equal datums always share an
			// ellipsoid.
			return (int)this.Ellipsoid;
		}

		/// <summary>
		/// Returns the name of the <see cref="TeltaTro.Geometry.Datum"/>.
		/// </summary>
		/// <returns>
		/// A name of the <see cref="TeltaTro.Geometry.Datum"/>.
		/// </returns>
		public override string ToString()
		{
			// Checks every known DatumID in turn, building a datum for each, so a lookup costs one
			// native call per ID. The first ID whose parameters match exactly gives the name.
			foreach (DatumID val in Enum.GetValues(typeof(DatumID)))
				if (new Datum(val) == this)
					return CoordSys.DatumName(val);

			return TeltaTro.Engine.Session.Current.Resources.GetString(
				"TeltaTro.Geometry.DatumName.CustomDatum");
		}


		internal Datum(Ellipsoid Ellipsoid, double ShiftX, double ShiftY, double ShiftZ,
			double RotateX, double RotateY, double RotateZ,
			double ScaleAdjust, double PrimeMeridian)
		{
			// The native struct is initialised first so fields not set below get their native
			// defaults.
			TeltaTro.CoordSysWrapper.mCoordSys.InitDatumInfo(ref _DatumInfo);
			_DatumInfo.Ellipsoid		= (byte)Ellipsoid;

			_DatumInfo.ShiftX			= ShiftX;
			_DatumInfo.ShiftY			= ShiftY;
			_DatumInfo.ShiftZ			= ShiftZ;
		
			_DatumInfo.RotateX			= RotateX;
			_DatumInfo.RotateY			= RotateY;
			_DatumInfo.RotateZ			= RotateZ;
	
			_DatumInfo.ScaleAdjust		= ScaleAdjust;
		
			_DatumInfo.PrimeMeridian	= PrimeMeridian;

			// The ellipsoid info must follow the ellipsoid ID, or the axis and flattening
			// properties would describe a different ellipsoid.
			TeltaTro.CoordSysWrapper.mCoordSys.GetEllipsoidInfo(
				(TeltaTro.CoordSysWrapper.mEllipsoid)Ellipsoid,
				ref _EllipsoidInfo);
		}

		internal Datum(DatumID datumID)
		{
			TeltaTro.CoordSysWrapper.mCoordSys.GetDatumInfo(datumID, ref _DatumInfo);
			TeltaTro.CoordSysWrapper.mCoordSys.GetEllipsoidInfo(
				(TeltaTro.CoordSysWrapper.mEllipsoid)_DatumInfo.Ellipsoid, ref _EllipsoidInfo);
		}

		internal Datum(TeltaTro.CoordSysWrapper.DatumInfo datumInfo)
		{
			this.SetDatumInfo(datumInfo);
		}

		private void SetDatumInfo(TeltaTro.CoordSysWrapper.DatumInfo datumInfo)
		{
			_DatumInfo = datumInfo;
			TeltaTro.CoordSysWrapper.mCoordSys.GetEllipsoidInfo(
				(TeltaTro.CoordSysWrapper.mEllipsoid)_DatumInfo.Ellipsoid, 
				ref _EllipsoidInfo);
		}


		TeltaTro.CoordSysWrapper.DatumInfo _DatumInfo;
		TeltaTro.CoordSysWrapper.EllipsoidInfo _EllipsoidInfo;

		internal TeltaTro.CoordSysWrapper.DatumInfo GetDatumInfo()
		{
			return _DatumInfo;
		}
	}
}

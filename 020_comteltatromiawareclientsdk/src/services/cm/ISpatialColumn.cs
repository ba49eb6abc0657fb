namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// This interface encapsulates properties for working with content spatial data.
	/// </summary>
	public interface ISpatialColumn
	{
		/// <summary>
		/// get/set the column name of the geometry object for this content spatial column.
		/// </summary>
		string ResultSpatialColumnName
		{
			get;set;
		}

		/// <summary>
		/// get/set the coordinate system types for this spatial column.
		/// </summary>
		CoordSysType CoordSysType
		{
			get;set;
		}

		/// <summary>
		/// get the name of the input coordinate system for this spatial column.
		/// </summary>
		string CoordSysNameIn
		{
			// Although documented as get only, both coordinate system names are settable.
			get;set;
		}

		/// <summary>
		/// get the name of the output coordinate system for this spatial column.
		/// </summary>
		string CoordSysNameOut
		{
			get;set;
		}

		/// <summary>
		/// get/set the column name of the geometry object for this content spatial column.
		/// </summary>
		string GeometryColumnName
		{
			// This geometry column is an alternative to the X and Y column pair for holding
			// location.
			get;set;
		}

		/// <summary>
		/// get the column name of the Y object for this content spatial colmun.
		/// </summary>
		string YColumn
		{
			// Read-only; X and Y are set only together through SetXYColumns so one cannot be
			// changed without the other.
			get;
		}

		/// <summary>
		/// get the column name of the X object for this content spatial column
		/// </summary>
		string XColumn
		{
			get;
		}

		/// <summary>
		/// set the X object and Y object as a pair of columns.
		/// </summary>
		void SetXYColumns(string x, string y);
	}
}

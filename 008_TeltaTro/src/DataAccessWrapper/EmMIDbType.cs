using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;
namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/EmMIDbType.cs
	/// <summary>
	/// internal mutator corresponding to FsColumn::DbType.  Used to declare the
	/// type of data that a column must contain.  Setting this property for
	/// all columns defined for an MITable is required.
	/// </summary>
	public enum EmMIDbType
	{
		/// <summary>
		/// Codes shared with native code. A column declared with one of these must then hold data
		/// of that type.
		/// </summary>
		miDbTypeInt= 0,
		miDbTypeSmallInt = 1,
		miDbTypeDouble = 2,
		miDbTypeDecimal = 3,
		miDbTypeBoolean = 4,
		miDbTypeString = 5,
		miDbTypeDate = 6,
		miDbTypeGeoObject = 7,
		miDbTypeBinary = 8,
		miDbTypeMIKey = 9,
		miDbTypeCoordSys = 10,
		miDbTypeMIStyle = 11,
		miDbTypeMIRaster = 12,
		miDbTypeMIGrid = 13,
		miDbTypeMIWms = 14
	}
#endif
}

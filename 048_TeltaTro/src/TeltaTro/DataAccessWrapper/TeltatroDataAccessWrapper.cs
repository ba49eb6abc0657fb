using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace TeltaTro.DataAccessWrapper
{
	/// <summary>
	/// Enum to represent miBindType_e.
	/// </summary>
	public enum EMIBindType
	{
		/// <summary>
		/// Values start at 1, so a default value of 0 matches no bind type.
		/// </summary>
		miBindTypeStatic = 1,             //!< Bind method where data is passed by reference, but any data that is not passed back
  		miBindTypeDynamicCopy = 2,        //!< Bind method where per command data is not passed by reference and only data that is passed back, is passed by reference
  		miBindTypeDynamic = 3,            //!< Bind method where per command data is passed by reference and only data that is passed back, is passed by reference
		// Names by which the engine API and other parts call these values (aliases).
		BindStatic = miBindTypeStatic,
		BindStaticCopy = miBindTypeDynamicCopy,
		BindDynamic = miBindTypeDynamic,
	};

	/// <summary>
	/// Enum to represent miObjectType_e.
	/// </summary>
	public enum EMIObjectType
	{
		/// <summary>
		/// Codes are matched against native object types, and zero is reserved for the unknown
		/// case.
		/// </summary>
		eUnknownObjects = 0,
		eMiscObjects = 1,                 //!< @internal recast as NoObjects
		/// <summary>
		/// Codes from 2 through 8 identify the object kinds handled by the data access layer; keep
		/// the numbers as they are.
		/// </summary>
		ePinObjects = 2,                  //!< Only points with pinstyle symbol representation but f_style is zero
		eThemeObjects = 3,                //!< @internal Only available for live layers; corresponding to them being a theme layer as return from MlMapGetLayer
		ePointObjects = 4,                //!< Refers to the alltype data objects for line styles, text, pins and symbol styles
		eLineObjects = 5,                 //!< Refers to the alltype data objects for arrow line styles, simple line styles and compund line styles
		eAreaObjects = 6,                 //!< Refers to the alltype data objects for bitmap fill styles, gradient fill styles, simple/custom fill styles and compund fill styles
		eRasterObjects = 7,               //!< An raster object, corresponding to an MlRaster, stored in a MlTabReader/MlTabWriter
		eTileObjects = 8,                 //!< An Retile object, corresponding to an mlPBMTileset, stored in a MlTabReader/MlTabWriter
		// Names by which the engine API and other parts call these values (new values above the engine codes stand for names no code here holds).
		POINT = ePointObjects,
		LINE = eLineObjects,
		REGION = eAreaObjects,
		RECT = 1000,
		ROUNDRECT = 1001,
		ELLIPSE = 1002,
		TEXT = eMiscObjects,
		miObjectTypeGPoint = ePointObjects,
		miObjectTypeGLine = eLineObjects,
		miObjectTypeGRegion = eAreaObjects,
		miObjectTypeGText = eMiscObjects,
	};
}

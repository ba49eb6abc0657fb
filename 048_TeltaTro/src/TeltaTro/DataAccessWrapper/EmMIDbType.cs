namespace TeltaTro.DataAccessWrapper
{
    using System;

    /// <summary>
    /// Constants describing types of column data.
    /// </summary>
    public enum EmMIDbType
    {
        /// <summary>
        /// integer type
        /// </summary>
        miDbTypeInt = 0, 
        
        /// <summary>
        /// short integer type
        /// </summary>
        miDbTypeSmallInt = 1, 
        
        /// <summary>
        /// double type
        /// </summary>
        miDbTypeDouble = 2, 
        
        /// <summary>
        /// Decimal numeric type
        /// </summary>
        miDbTypeDecimal = 3, 
        
        /// <summary>
        /// Boolean (True or False) type
        /// </summary>
        miDbTypeBoolean = 4, 
        
        /// <summary>
        /// String type
        /// </summary>
        miDbTypeString = 5, 
        
        /// <summary>
        /// Date type
        /// </summary>
        miDbTypeDate = 6, 
        
        /// <summary>
        /// Geoobject type
        /// </summary>
        miDbTypeGeoObject = 7, 
        
        /// <summary>
        /// Binary type
        /// </summary>
        miDbTypeBinary = 8, 
        
        /// <summary>
        /// TeltaTro Key type
        /// </summary>
        miDbTypeMIKey = 9, 
        
        /// <summary>
        /// Coordinate system type
        /// </summary>
        miDbTypeCoordSys = 10, 
        
        /// <summary>
        /// TeltaTro Style type
        /// </summary>
        miDbTypeMIStyle = 11, 
        
        /// <summary>
        /// TeltaTro Raster type
        /// </summary>
        miDbTypeMIRaster = 12, 
        
        /// <summary>
        /// TeltaTro Grid type
        /// </summary>
        miDbTypeMIGrid = 13, 
        
        /// <summary>
        /// TeltaTro Wms type
        /// </summary>
        miDbTypeMIWms = 14,
        
        /// <summary>
        /// 64 bit integer type
        /// </summary>
        miDbTypeInt64 = 15,
        
        /// <summary>
        /// DateTime Type
        /// </summary>
        miDbTypeDateTime = 16,
        
        /// <summary>
        /// Time Type
        /// </summary>
        miDbTypeTime = 17,
        // Names by which the engine API and other parts call these values (aliases). The engine API
        // (MIParameter) names the column types by the engine's miType names: Decimal is its name for
        // the double column (MIDbType.Double, DbType.Double/Single/Decimal) and FloatNum for the dBase
        // fixed-point decimal; SoundBlock is binary and Video the WMS table.
        miTypeInt = miDbTypeInt,
        miTypeSmallInt = miDbTypeSmallInt,
        miTypeDecimal = miDbTypeDouble,
        miTypeFloatNum = miDbTypeDecimal,
        miTypeLogical = miDbTypeBoolean,
        miTypeString = miDbTypeString,
        miTypeDate = miDbTypeDate,
        miTypeGeoObject = miDbTypeGeoObject,
        miTypeSoundBlock = miDbTypeBinary,
        miTypeKey = miDbTypeMIKey,
        miTypeCoordSys = miDbTypeCoordSys,
        miTypeStyle = miDbTypeMIStyle,
        miTypeRaster = miDbTypeMIRaster,
        miTypeGrid = miDbTypeMIGrid,
        miTypeVideo = miDbTypeMIWms,
        miTypeLargeInt = miDbTypeInt64,
        miTypeDateTime = miDbTypeDateTime,
        miTypeTime = miDbTypeTime,
    }
}

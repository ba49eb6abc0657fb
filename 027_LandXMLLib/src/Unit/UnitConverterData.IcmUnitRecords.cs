using System.Collections.Generic;

namespace LandXmlLib.Unit
{
    public static partial class UnitConverterData
    {
        /// <summary>
        /// ICM
        /// </summary>
        public static readonly IList<UnitRecord> IcmUnitRecords = new List<UnitRecord>
        {
            new UnitRecord("ft,feet,ft;ft", "m,metres,m", FtToM),
            new UnitRecord("in,inches,in;ft", "m,metres,m", 0.0254000000001016),
            new UnitRecord("mi,miles,mi;ft", "m,metres,m", 1609.3440000064375),
            new UnitRecord("usft,USSurveyFeet,usft;ft", "m,metres,m", 0.30480060960121924)
        };
    }
}

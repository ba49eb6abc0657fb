/*
 * Translates between the data type names used in the schema text and MIDbType values, using two
 * hash tables that the static constructor fills once and that are only read afterwards. Several
 * names share a type, so the reverse table is not an exact inverse: SmallInt maps back to "short"
 * and Double maps back to "double".
 */
namespace TeltaTro.Data
{
	using System;
	using System.Resources;
	using System.Collections;

	/// <summary>
	/// The data type map class is a utility class for mapping data type string from dataset libraries into MIDbType.
	/// </summary>
	internal class DataTypeMap
	{
		/// <summary>
		/// These are fallback sizes for the GML column parser when a string or decimal type has no
		/// explicit size. A decimal with no size becomes width 10 with 0 decimals.
		/// </summary>
		internal const int DEFAULT_STRING_COL_WIDTH =10;
		internal const int DEFAULT_DECIMAL_COL_WIDTH =10;
		internal const int DEFAULT_DECIMAL_COL_DECIMALS=0;

        static private Hashtable m_schemaToMIDbTypeMap;
        static private Hashtable m_miDbTypeToSchemaMap;

        static DataTypeMap()
		{
            // initialize the schema type to midbType Map table
			m_schemaToMIDbTypeMap = new Hashtable(20);
			lock(m_schemaToMIDbTypeMap.SyncRoot)
			{
				// Keys are compared as exact, case-sensitive strings. "byte", "short" and "char"
				// all map to SmallInt, and "float" and "double" both map to Double.
				m_schemaToMIDbTypeMap.Add("int", MIDbType.Int);
				m_schemaToMIDbTypeMap.Add("byte", MIDbType.SmallInt);
				m_schemaToMIDbTypeMap.Add("date", MIDbType.Date); 
				m_schemaToMIDbTypeMap.Add("datetime", MIDbType.DateTime);
				m_schemaToMIDbTypeMap.Add("time", MIDbType.Time);
				m_schemaToMIDbTypeMap.Add("decimal", MIDbType.dBaseDecimal);
				m_schemaToMIDbTypeMap.Add("double", MIDbType.Double); 
				m_schemaToMIDbTypeMap.Add("boolean", MIDbType.Boolean);
                m_schemaToMIDbTypeMap.Add("float", MIDbType.Double);
                m_schemaToMIDbTypeMap.Add("short", MIDbType.SmallInt);
                m_schemaToMIDbTypeMap.Add("string", MIDbType.String);
                m_schemaToMIDbTypeMap.Add("char", MIDbType.SmallInt);
                m_schemaToMIDbTypeMap.Add("long", MIDbType.Int64);
			}
            
            // initialize the miDbType to schemaType Map table
			m_miDbTypeToSchemaMap = new Hashtable(20);
			lock(m_miDbTypeToSchemaMap.SyncRoot)
			{
				// Only one name is stored per type, because Hashtable.Add throws on a duplicate
				// key. "byte", "char" and "float" therefore have no reverse entry.
				m_miDbTypeToSchemaMap.Add(MIDbType.Int, "int");
				m_miDbTypeToSchemaMap.Add(MIDbType.Date, "date");
				m_miDbTypeToSchemaMap.Add(MIDbType.DateTime, "datetime");
				m_miDbTypeToSchemaMap.Add(MIDbType.Time, "time");
				m_miDbTypeToSchemaMap.Add(MIDbType.dBaseDecimal, "decimal");
				m_miDbTypeToSchemaMap.Add(MIDbType.Double, "double");
				m_miDbTypeToSchemaMap.Add(MIDbType.Boolean, "boolean");
                m_miDbTypeToSchemaMap.Add(MIDbType.SmallInt, "short");
                m_miDbTypeToSchemaMap.Add(MIDbType.String, "string");
                m_miDbTypeToSchemaMap.Add(MIDbType.Int64, "long");
			}
		}
        
        internal static MIDbType GetMIDbType(string dataType)
		{
			lock(m_schemaToMIDbTypeMap.SyncRoot)
			{
				return (MIDbType) m_schemaToMIDbTypeMap[dataType];
			}
		}

		internal static string GetSchemaType(MIDbType dataType)
		{
			lock(m_miDbTypeToSchemaMap.SyncRoot)
			{
				return(string) m_miDbTypeToSchemaMap[dataType];
			}
		}
	}
}

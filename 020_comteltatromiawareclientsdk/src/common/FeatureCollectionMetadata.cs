/*
 * Describes the schema of a feature collection: its type name, envelope, key identifier, runtime
 * parameters, and its attribute, geometry and style attribute definitions. The internal
 * constructor converts a stub metadata object and picks extra fields by its runtime type. The
 * extended type contributes runtime parameters, and FeatureCollectionMetaDataType1 contributes the
 * type name and envelope. FeatureCollection reads TypeName through this class, and publish writes
 * a readable text dump of the definitions to a stream.
 */
namespace com.teltatro.miaware.clientsdk.common
{
    using System;
    using System.IO;
	using EnvelopeType = com.teltatro.miaware.clientsdk.stub.EnvelopeType;
	
	public class FeatureCollectionMetadata
	{
		virtual public System.String TypeName
		{
			get
			{
				return m_typeName;
			}
			
			set
			{
				this.m_typeName = value;
			}
		}
		virtual public EnvelopeType Envelope
		{
			get
			{
				return m_envelope;
			}
			
			set
			{
				this.m_envelope = value;
			}
		}
		virtual public AttributeDefinition[] AttributeDefinitions
		{
			get
			{
				return m_ads;
			}
			
			set
			{
				this.m_ads = value;
			}
		}
		virtual public GeometryAttributeDefinition[] GeometryAttributeDefinitions
		{
			get
			{
				return m_gads;
			}
			
			set
			{
				this.m_gads = value;
			}
		}
		virtual public StyleAttributeDefinition[] StyleAttributeDefinitions
		{
			get
			{
				return m_sads;
			}
			
			set
			{
				this.m_sads = value;
			}
		}
		
		virtual public System.String KeyID
		{
			get
			{
				return m_keyID;
			}
			
			set
			{
				this.m_keyID = value;
			}
		}
		
		/// <summary>
		/// Read-only: it is filled only when the constructor receives the extended stub type with a
		/// non-empty parameter list; otherwise it stays null.
		/// </summary>
		virtual public RuntimeParameter[] RuntimeParameters
		{
			get
			{
				return m_runtimeParameters;
			}
		}
		private System.String m_typeName = null;
		private EnvelopeType m_envelope = null;
		private AttributeDefinition[] m_ads = null;
		private GeometryAttributeDefinition[] m_gads = null;
		private StyleAttributeDefinition[] m_sads = null;
		private System.String m_keyID;
        private RuntimeParameter[] m_runtimeParameters;
		
		/// <summary>
		/// For callers building metadata by hand; the type name, envelope and style definitions
		/// start null and must be set through the properties.
		/// </summary>
		public FeatureCollectionMetadata(System.String keyID, AttributeDefinition[] attributes, GeometryAttributeDefinition[] geometryAttributes)
		{
			m_keyID = keyID;
			m_ads = attributes;
			m_gads = geometryAttributes;
		}
		
		internal FeatureCollectionMetadata(com.teltatro.miaware.clientsdk.stub.FeatureCollectionMetaDataType fcmd)
		{
			if (fcmd != null)
			{
				// Runtime parameters are read only when the stub is the extended subtype; a plain
				// metadata object leaves them null.
				if (fcmd is com.teltatro.miaware.clientsdk.stub.FeatureCollectionMetaDataExType)
				{
                    com.teltatro.miaware.clientsdk.stub.FeatureCollectionMetaDataExType fcmdex = (com.teltatro.miaware.clientsdk.stub.FeatureCollectionMetaDataExType)fcmd;
                    if (fcmdex.RuntimeParameterList != null && fcmdex.RuntimeParameterList.Length>0)
                    {
                        m_runtimeParameters = new RuntimeParameter[fcmdex.RuntimeParameterList.Length];
                        for (int prSize = 0; prSize < fcmdex.RuntimeParameterList.Length; prSize++)
                        {
                            m_runtimeParameters[prSize] = new RuntimeParameter(fcmdex.RuntimeParameterList[prSize]);
                        }
                    }
					
				}
				com.teltatro.miaware.clientsdk.stub.AttributeDefinitionsType ads = fcmd.attributeDefinitions;
				// Each of the three definition arrays is converted independently, and a null or
				// empty stub array leaves the matching field null rather than an empty array.
				if (ads != null)
				{
					com.teltatro.miaware.clientsdk.stub.AttributeDefinitionType[] attrDefs = ads.attributeDefinition;
					if (attrDefs != null && attrDefs.Length > 0)
					{
                        int size = attrDefs.Length;
                        m_ads = new AttributeDefinition[size];
                        for (int i = 0; i < size; i++)
						{
							m_ads[i] = new AttributeDefinition(attrDefs[i]);
						}
					}
					com.teltatro.miaware.clientsdk.stub.GeometryAttributeDefinitionType[] geomAttrDefs = ads.geometryAttributeDefinition;
					if (geomAttrDefs != null && geomAttrDefs.Length > 0)
					{
                        int size = geomAttrDefs.Length;
                        m_gads = new GeometryAttributeDefinition[size];
                        for (int i = 0; i < size; i++)
						{
							m_gads[i] = new GeometryAttributeDefinition(geomAttrDefs[i]);
						}
					}
					com.teltatro.miaware.clientsdk.stub.StyleAttributeDefinitionType[] styleAttrDefs = ads.styleAttributeDefinition;
					if (styleAttrDefs != null && styleAttrDefs.Length > 0)
					{
                        int size = styleAttrDefs.Length;
                        m_sads = new StyleAttributeDefinition[size];
                        for (int i = 0; i < size; i++)
						{
							m_sads[i] = new StyleAttributeDefinition(styleAttrDefs[i]);
						}
					}
				}
				if (fcmd.keyDefinition != null)
				{
					// keyIDs is copied as one string, with no splitting here.
					m_keyID = fcmd.keyDefinition.keyIDs;
				}
				// The type name and envelope come only from this subtype, so other stub types
				// leave TypeName and Envelope null unless they are set later.
				if (fcmd is com.teltatro.miaware.clientsdk.stub.FeatureCollectionMetaDataType1)
				{
					com.teltatro.miaware.clientsdk.stub.FeatureCollectionMetaDataType1 f = (com.teltatro.miaware.clientsdk.stub.FeatureCollectionMetaDataType1) fcmd;
					m_typeName = f.TypeName.ToString();
					if (f.boundedBy != null)
						m_envelope = f.boundedBy.Envelope;
				}
			}
		}
		
		/// <summary>
		/// Writes nothing for a null fcmd. Each kind of definition gets a marker line followed by
		/// one line per definition, and a null definition array skips its marker entirely.
		/// </summary>
		public static void  publish(FeatureCollectionMetadata fcmd, StreamWriter out_Renamed)
		{
			if (fcmd != null)
			{
				out_Renamed.WriteLine("<FeatureCollectionMetadata>");
				out_Renamed.WriteLine("TypeName -> " + fcmd.TypeName);
				AttributeDefinition[] attrDefs = fcmd.AttributeDefinitions;
				if (attrDefs != null)
				{
					out_Renamed.WriteLine("<AttributeDefinition>");
					for (int i = 0; i < attrDefs.Length; i++)
					{
						// Fields are joined with semicolons on one line, such as
						// id=1;name=Road;type=...;defaultValue=...;uom=m, and null values print as
						// empty text.
						out_Renamed.Write("id=" + attrDefs[i].Id + ";");
						out_Renamed.Write("name=" + attrDefs[i].Name + ";");
						out_Renamed.Write("type=" + attrDefs[i].Type + ";");
						out_Renamed.Write("defaultValue=" + attrDefs[i].DefaultValue + ";");
						out_Renamed.WriteLine("uom=" + attrDefs[i].Uom);
					}
				}
				GeometryAttributeDefinition[] geomAttrDefs = fcmd.GeometryAttributeDefinitions;
				if (geomAttrDefs != null)
				{
					out_Renamed.WriteLine("<GeometryAttributeDefinition>");
					for (int i = 0; i < geomAttrDefs.Length; i++)
					{
						// Geometry definitions use the same layout, ending with the use string
						// mapped by GeometryAttributeDefinition, which is empty when use was not
						// specified.
						out_Renamed.Write("id=" + geomAttrDefs[i].Id + ";");
						out_Renamed.Write("name=" + geomAttrDefs[i].Name + ";");
						out_Renamed.Write("srsName=" + geomAttrDefs[i].SrsName + ";");
						out_Renamed.WriteLine("use=" + geomAttrDefs[i].Use);
					}
				}
				StyleAttributeDefinition[] styleAttrDefs = fcmd.StyleAttributeDefinitions;
				if (styleAttrDefs != null)
				{
					out_Renamed.WriteLine("<StyleAttributeDefinition>");
					for (int i = 0; i < styleAttrDefs.Length; i++)
					{
						// Style lines carry the referenced attribute in place of a type or spatial
						// reference.
						out_Renamed.Write("id=" + styleAttrDefs[i].Id + ";");
						out_Renamed.Write("name=" + styleAttrDefs[i].Name + ";");
						out_Renamed.Write("attributeRef=" + styleAttrDefs[i].AttributeReference + ";");
						out_Renamed.WriteLine("use=" + styleAttrDefs[i].Use);
					}
				}
			}
		}
	}
}

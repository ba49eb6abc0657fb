/*
 * Client-side feature object built from a stub FeatureType. Plain attribute values, style values
 * and the envelope are taken over as the stub's own objects, while each stub geometry value is
 * wrapped in a GeometryAttributeValue. The public parameterless constructor leaves every member
 * null for callers that fill the properties themselves.
 */
namespace com.teltatro.miaware.clientsdk.common
{
	
	using AttributeValueType = com.teltatro.miaware.clientsdk.stub.AttributeValueType;
	using StyleAttributeValueType = com.teltatro.miaware.clientsdk.stub.StyleAttributeValueType;
	using EnvelopeType = com.teltatro.miaware.clientsdk.stub.EnvelopeType;
	
	public class Feature
	{
		virtual public StyleAttributeValueType[] StyleValues
		{
			get
			{
				return m_styleValues;
			}
			
			set
			{
				this.m_styleValues = value;
			}
		}
		virtual public AttributeValueType[] AttributeValues
		{
			get
			{
				return m_attributeValues;
			}
			
			set
			{
				this.m_attributeValues = value;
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
		
		public GeometryAttributeValue[] GeometryAttributeValues
		{
			get
			{
				return m_geometryValues;
			}
			
			set
			{
				this.m_geometryValues = value;
			}
		}
		private EnvelopeType m_envelope = null;
		private AttributeValueType[] m_attributeValues;
		private GeometryAttributeValue[] m_geometryValues;
		private StyleAttributeValueType[] m_styleValues;
		
		public Feature()
		{
		}
		
		/// <summary>
		/// A null ft leaves everything null. Empty attribute and geometry arrays are treated like
		/// null, but an empty style array is kept as given, so StyleValues can be a zero-length
		/// array while AttributeValues cannot.
		/// </summary>
		internal Feature(com.teltatro.miaware.clientsdk.stub.FeatureType ft)
		{
			if (ft != null)
			{
				if ((ft.AttributeValue != null) && (ft.AttributeValue.Length > 0))
					AttributeValues = ft.AttributeValue;
				if ((ft.GeometryAttributeValue != null) && (ft.GeometryAttributeValue.Length > 0))
				{
					// Allocated to the stub's length, so index i here matches index i in the stub.
					GeometryAttributeValues = new GeometryAttributeValue[ft.GeometryAttributeValue.Length];
					for (int i = 0; i < ft.GeometryAttributeValue.Length; i++)
					{
						GeometryAttributeValues[i] = new GeometryAttributeValue(ft.GeometryAttributeValue[i]);
					}
				}
				if (ft.StyleAttributeValue != null)
					StyleValues = ft.StyleAttributeValue;
				// The envelope comes from boundedBy only; with no boundedBy it stays null.
				if (ft.boundedBy != null)
				{
					this.m_envelope = ft.boundedBy.Envelope;
				}
			}
		}
		
		public override System.String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (GeometryAttributeValues != null)
			{
				sb.Append("GeomAttrs legnth : ").Append(GeometryAttributeValues.Length).Append(" [");
				for (int i = 0; i < GeometryAttributeValues.Length; i++)
				{
					sb.Append(GeometryAttributeValues[i]).Append(" ");
				}
				sb.Append("]");
			}
			
			// Unlike the geometry list above, these arrays are appended as objects, so their type
			// name is printed rather than their elements.
			sb.Append("  AttributeValues : ").Append(AttributeValues);
			sb.Append("  Envelope : ").Append(Envelope);
			sb.Append("  StyleValues : ").Append(StyleValues);
			return sb.ToString();
		}
	}
}

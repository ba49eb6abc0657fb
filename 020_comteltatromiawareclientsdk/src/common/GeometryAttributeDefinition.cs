/*
 * Client-side copy of a stub geometry attribute definition: the id, name and spatial reference
 * name are copied as given, and the use enumeration becomes a lowercase string.
 */
namespace com.teltatro.miaware.clientsdk.common
{
    using System;

    using GeometryAttributeDefinitionType = com.teltatro.miaware.clientsdk.stub.GeometryAttributeDefinitionType;

    public class GeometryAttributeDefinition
    {
		virtual public System.String Id
		{
			get
			{
				return m_id;
			}
			
			set
			{
				this.m_id = value;
			}
		}
		virtual public System.String Name
		{
			get
			{
				return m_name;
			}
			
			set
			{
				this.m_name = value;
			}
		}
		virtual public System.String SrsName
		{
			get
			{
				return m_srsName;
			}
			
			set
			{
				this.m_srsName = value;
			}
		}
		virtual public System.String Use
		{
			get
			{
				return m_use;
			}
			
			set
			{
				this.m_use = value;
			}
		}
		private System.String m_id = null;
		private System.String m_name = null;
		private System.String m_srsName = null;
		private System.String m_use = null;
		
		/// <summary>
		/// A null gadt yields the same all-null object as the public constructor.
		/// </summary>
		internal GeometryAttributeDefinition(GeometryAttributeDefinitionType gadt)
		{
			if (gadt != null)
			{
				m_id = gadt.id;
				m_name = gadt.name;
				m_srsName = gadt.srsName;
				// Use stays null when useSpecified is false, and also for any enum value other
				// than label, feature or unspecified.
				if (gadt.useSpecified)
				{
					if (gadt.use == com.teltatro.miaware.clientsdk.stub.UseType.label)
					{
						m_use = "label";
					}
					else if (gadt.use == com.teltatro.miaware.clientsdk.stub.UseType.feature)
					{
						m_use = "feature";
					}
					else if (gadt.use == com.teltatro.miaware.clientsdk.stub.UseType.unspecified)
					{
						m_use = "unspecified";
					}
				}

			}
		}
		
		/// <summary>
		/// Leaves every property null for callers that set them directly.
		/// </summary>
		public GeometryAttributeDefinition()
		{
		}
	}
}

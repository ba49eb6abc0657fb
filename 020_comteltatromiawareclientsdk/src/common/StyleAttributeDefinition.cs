/*
 * Wraps a stub style attribute definition, copying its id, name and attribute reference and
 * turning its use enum into a lowercase string.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
	public class StyleAttributeDefinition 
	{
		private string m_id = null;
		private string m_name = null;
		private string m_ref = null;
		private string m_use = null;

		internal StyleAttributeDefinition(StyleAttributeDefinitionType sadt)
		{
			if (sadt != null)
			{
				m_id = sadt.id;
				m_name = sadt.name;
				// Use stays null when useSpecified is false or when the enum holds a value other
				// than label, feature or unspecified.
				if (sadt.useSpecified)
				{
					if (sadt.use == UseType.label)
					{
						m_use = "label";
					}
					else if (sadt.use == UseType.feature)
					{
						m_use = "feature";
					}
					else if (sadt.use == UseType.unspecified)
					{
						m_use = "unspecified";
					}
				}
				m_ref = sadt.attributeRef;
			}
		}

		public StyleAttributeDefinition()
		{
		}

		public virtual string Id
		{
			get{ return m_id;}
			set{ m_id = value;}
		}
		public virtual string Name
		{
			get{ return m_name;}
			set{ m_name = value;}
		}
		public virtual string AttributeReference
		{
			get{ return m_ref;}
			set{ m_ref = value;}
		}
		public virtual string Use
		{
			get{ return m_use;}
			set{ m_use = value;}
		}
	}
}

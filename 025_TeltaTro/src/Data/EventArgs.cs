/*
 * Event argument types: one carries the attribute value that changed, and the other carries that
 * attribute's index within its feature.
 */
using System;

namespace TeltaTro.Data
{
	public class AttributeChangedEventArgs : EventArgs
	{
		public AttributeChangedEventArgs (IAttributeValue attribute)
		{
			this.attribute = attribute;
		}

		public IAttributeValue Attribute { get { return attribute; } }

		IAttributeValue attribute;
	}

	public class FeatureChangedEventArgs : EventArgs
	{
		public FeatureChangedEventArgs (int attributeIndex)
		{
			this.attributeIndex = attributeIndex;
		}

		public int AttributeIndex { get { return attributeIndex; } }

		int attributeIndex;
	}
}

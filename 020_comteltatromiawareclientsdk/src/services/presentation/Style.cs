using System;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> * assigns a named or unnamed style.
	/// * This element is used as part of the PositionOverlay element.
	/// </summary>
	public class Style
	{
		virtual public System.String Name
		{
			get
			{
				return name;
			}
			
			set
			{
				name = value;
			}
			
		}
		/// <summary>
		/// Though obsolete, this is still copied in both directions.
		/// </summary>
		[System.Obsolete("StyleContent is no long supported.")]
		virtual public System.String StyleContent
		{
			get
			{
				return styleContent;
			}
			
			set
			{
				styleContent = value;
			}
			
		}
		private System.String name;
		private System.String styleContent;
		
		/// <summary> Default constructor for this class required by the JavaBeans Specification</summary>
		public Style()
		{
		}
		
		/// <summary> public Constructor with name paramater</summary>
		public Style(System.String name)
		{
			Name = name;
		}
		
		/// <summary> Constructor for the psv Style Object</summary>
		public Style(StyleType xlsST)
		{
			// A null stub leaves both the name and the content null.
			if (xlsST != null)
			{
				Name = xlsST.Name;
				StyleContent = xlsST.StyleContent;
			}
		}
		
		/// <summary> converts this Style into its corresponding stub object</summary>
		/// <returns>StyleType
		/// </returns>
		public StyleType toXLS()
		{
			StyleType net = new StyleType();
			// Null fields are left off the stub.
			if (Name != null)
			{
				net.Name = Name;
			}
			if (StyleContent != null)
			{
				net.StyleContent = StyleContent;
			}
			return net;
		}
	}
}

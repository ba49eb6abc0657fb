using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
	public class Property : System.Object
	{
		private string m_Value;
		private string m_Name;

		public Property()
		{}

		/// <summary>
		/// Property 
		/// </summary>
		/// <param name="name">Property Name</param>
		/// <param name="val">Property Value</param>
		public Property(string name, string val)
		{
			this.m_Name = name;
			this.m_Value = val;
		}
		/// <summary>
		/// A null stub gives a property with null Name and Value rather than an error.
		/// </summary>
		public Property(PropertyType xlsPT)
		{	
			if (xlsPT != null)
			{
				this.m_Name = xlsPT.name;
				this.m_Value = xlsPT.Value;
			}
		}

		public PropertyType toXLS()
		{
			PropertyType xlsPT = new PropertyType();
			xlsPT.name = this.m_Name;
			xlsPT.Value = this.m_Value;
			return xlsPT;
		}
		/// <summary>
		/// Property Value
		/// </summary>
		public string Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value = value;
			}
		}
		/// <summary>
		/// Property Name
		/// </summary>
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
	}
	/// <summary>
	/// PropertyName is kept apart from Name. The inherited toXLS sends only Name and Value, so
	/// PropertyName never reaches the PropertyType.
	/// </summary>
	public class WFSProperty:Property
	{

		private string m_PropertyName;
		///<summary>
		///Name of the Column in WFS Layer. 
		/// </summary>
		public string PropertyName
		{
			get
			{
				return m_PropertyName;
			}
			set
			{ 
				m_PropertyName = value;
			}
		}
		///<summary>
		/// WFSProperty 
		/// </summary>
		public WFSProperty()
		{
		}
		
	}
}

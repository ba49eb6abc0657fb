using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
	/// <summary>
	/// Represents a property that the renderer understands. May be optinal or manditory.
	/// </summary>
	public class LayerProperty
	{
		#region Member declarations
		/// <summary>
		/// Holds the name of the property.
		/// </summary>
		private string m_PropertyName;
		/// <summary>
		/// Holds the type of the property set. 
		/// Its Optional.
		/// </summary>
		private string m_Type;
		/// <summary>
		/// Value of the property.
		/// </summary>
		private string m_Value;
		#endregion

		#region Class properties
		/// <summary> Gets/Sets Name field. Represents Name</summary>
		public string Name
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

		/// <summary> Gets/Sets Type field. Represents type</summary>
		public string Type
		{
			get
			{
				return m_Type;
			}

			set
			{
				m_Type = value;
			}
		}

		/// <summary> Gets/Sets Value field. Represents property value.</summary>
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
		#endregion

		#region conversion to XLS
		/// <summary> Creates the XLS version of the current class</summary>
		/// <returns></returns>
		public LayerPropertyType toXLS()
		{
			// All three fields are strings, and Type is optional.
			LayerPropertyType xLP = new LayerPropertyType();
			// Null fields are skipped, so the service object keeps its own initial values instead
			// of being assigned null.
			if(Name != null)xLP.name = Name;
			if(Type != null)xLP.type = Type;
			if(Value != null)xLP.Value = Value;
			return xLP;
		}
		#endregion 

	}
}

using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>Object representation of the PresentationMapService's GraduationPropertiesType stub object.
	/// </summary>
	/// <seealso cref="PresentationMapService.GetLegendGraphic"/>
	public class GraduationProperties
	{
		#region Member declarations
		private float m_referenceValue;
		private bool m_referenceValueSpecified;
		private int m_size;
		private short m_method;
		private bool m_methodSpecified = false;
		#endregion

		#region Class properties
		/// <summary>
		/// Unlike Method, setting ReferenceValue does not mark it specified.
		/// ReferenceValueSpecified must also be set, or the serializer's Specified convention
		/// leaves the value out of the request.
		/// </summary>
		public virtual float ReferenceValue
		{
			get	
			{
				return m_referenceValue;
			}

			set
			{
				m_referenceValue = value;
			}
		}

		public virtual bool ReferenceValueSpecified
		{
			get	
			{
				return m_referenceValueSpecified;
			}

			set
			{
				m_referenceValueSpecified = value;
			}
		}

		/// <summary> The size of the legend bar</summary>
		public virtual int Size
		{
			get	
			{
				return m_size;
			}

			set
			{
				m_size = value;
			}
		}

		/// <summary> The graduation method</summary>
		public virtual short Method
		{
			get	
			{
				return m_method;
			}

			set
			{
				m_method = value;
				// Any assignment marks the method specified, even the default 0. Clear
				// MethodSpecified afterwards to omit it again.
				m_methodSpecified = true;
			}
		}

		/// <summary> Get or set if the value has been specificed</summary>
		public virtual bool MethodSpecified
		{
			get	
			{
				return m_methodSpecified;
			}

			set
			{
				m_methodSpecified = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary> Constructor</summary>
		public GraduationProperties()
		{
		}
		#endregion

		#region public functions

		/// <summary> Creates the XLS version of the class</summary>
		/// <returns>XLS version of the class</returns>
		public GraduationPropertiesType toXLS()
		{
			GraduationPropertiesType o = new GraduationPropertiesType();
			
			o.ReferenceValue = m_referenceValue;
			o.ReferenceValueSpecified = m_referenceValueSpecified;
			// Size travels as a string in the service type, so 12 becomes "12".
			o.Size = System.Convert.ToString(m_size);
			// Method is always converted, but MethodSpecified alone decides whether it is sent.
			o.Method = GraduationMethods.toXLS(m_method);
			o.MethodSpecified = m_methodSpecified;

			return o;
		}

		#endregion
	}
}

using System;

namespace com.teltatro.miaware.clientsdk.services.webfeature
{
	/// <summary>
	/// This class is the superclass for filters
	/// </summary>
	public abstract class Filter
	{
		private string m_type = null;

		public Filter()
		{
		}

		/// <summary>
		/// Holds the filter operator name; subclasses compare it against their own TYPE_ constants.
		/// </summary>
		public virtual string Type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}

		protected internal Filter(string type)
		{
			m_type = type;
		}
	}
}

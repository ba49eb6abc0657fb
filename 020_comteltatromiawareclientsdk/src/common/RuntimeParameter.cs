/*
 * Wraps a RuntimeParameterType stub. The constructor copies the stub's name, description,
 * mandatory flag and default value, and a null stub leaves every field at its default.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
	public class RuntimeParameter
	{
		private string m_name = null;
		/// <summary>
		/// Type falls back to "string" when the stub gives none, because the constructor overwrites
		/// it only with a non-null stub type.
		/// </summary>
		private string m_type = "string";
		private string m_description = null;
		private bool m_isMandatory = false;
		private string m_defaultValue = null;

		public string name 
		{
			get { return this.m_name; }
			set { this.m_name = value; }
		}
		public string type 
		{
			get { return this.m_type; }
			set { this.m_type = value; }
		}
		public string description 
		{
			get { return this.m_description; }
			set { this.m_description = value; }
		}
		public bool isMandatory 
		{
			get { return this.m_isMandatory; }
			set { this.m_isMandatory = value; }
		}
		public string defaultValue 
		{
			get { return this.m_defaultValue; }
			set { this.m_defaultValue = value; }
		}

		public RuntimeParameter(RuntimeParameterType xlsRP)
		{
			if (xlsRP != null) 
			{
				this.m_name = xlsRP.name;
				if (xlsRP.type != null) 
				{
					this.m_type = xlsRP.type;
				}
				this.m_description = xlsRP.description;
				this.m_isMandatory = xlsRP.isMandatory;
				this.m_defaultValue = xlsRP.defaultValue;
			}

		}
	}
}

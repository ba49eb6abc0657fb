using System;
using System.Text;

namespace TeltaTro.Geocoding
{
	/// <summary> 
	/// Matchcode interface defining matchcode values independant of data format. 
	/// </summary> 
	public interface IGeocodeMatchCode
	{
		/// <summary>
		/// Contains the single character matchcode.
		/// </summary>
		string ResultCode
		{
			get;
		}    
	}

	/// <summary> 
	/// Base matchcode value for output of matchcode.
	/// </summary>
	public class BaseGeocodeMatchCode : IGeocodeMatchCode
	{
		/// <summary>
		/// The code is held as a string and may be null; ToString then writes nothing.
		/// </summary>
		private string _resultCode;

		/// <summary>
		/// Contains the single character matchcode.
		/// </summary>
		public string ResultCode
		{
			get
			{
				return _resultCode;
			}
		}

		internal string InternalResultCode
		{
			// This setter is internal only, so outside code sees ResultCode as read-only.
			set 
			{ 
				_resultCode = value;
			}
		}

		internal BaseGeocodeMatchCode(string resultCode)
		{
			_resultCode = resultCode;
		}

		/// <summary> 
		///  Overrides <c>Object.ToString()</c> 
		/// </summary> 
		/// <returns>One string containing the result code</returns> 
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if (this.ResultCode != null)
			{
				sb.Append("ResultCode=");
				sb.Append(this.ResultCode);
			}

			return sb.ToString();
		}
	}
}

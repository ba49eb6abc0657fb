using System;
using System.Text;
using System.Runtime.Serialization;
using System.Resources;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Describes information related to a Geocoding exception 
	/// </summary>
	/// <example>
	/// <code>
	/// <![CDATA[
	///   try
	///   {
	///     TeltaTro.Geocoding.GeocodeRequest request = new GeocodeRequest(addresses);
	///     TeltaTro.Geocoding.GeocodeResponse resp = geocodeserver.Geocode(request);
	///   }
	///   catch (TeltaTro.Geocoding.GeocodingException ex)
	///   {
	///      Console.WriteLine("Code: " + ex.Code);
	///   }
	///  ]]>
	///  </code>
	/// </example>
	[Serializable]
	public class GeocodingException : ApplicationException
	{
		/// <summary>
		/// The code is -1 unless the constructor that takes a code was used.
		/// </summary>
		private readonly int _code;

		/// <summary>
		/// Represents the error code number defined by the type of geocoding operation being
		/// executed.
		/// </summary>
		public int Code
		{
			get
			{
				return _code;
			}
		}
    
		/// <summary>
		/// Constructs a new instance of <c>GeocodingException</c> with specified exception information.
		/// </summary> 
		/// <param name="code"> the code specific error</param> 
		/// <param name="msg"> the error message</param>
		public GeocodingException(int code, string msg)
			: base(msg)
		{
			_code = code;
		}

		/// <summary> 
		/// Constructs a new instance of <c>GeocodingException</c> with specified exception information.
		/// </summary> 
		/// <param name="msg"> the error message</param>
		public GeocodingException(string msg)
			: base(msg)
		{
			_code = -1;
		}

		/// <summary> 
		/// Constructs a new instance of <c>GeocodingException</c> with specified exception information.
		/// </summary> 
		/// <param name="msg"> the error message</param>
		/// <param name="e"> exception</param>
		public GeocodingException(string msg, Exception e)
			: base(msg, e)
		{
			_code = -1;
		}

		/// <summary>
		/// Constructs a new instance of <c>GeocodingException</c>
		/// </summary>
		public GeocodingException()
		{
			_code = -1;
		}

		/// <summary> 
		/// Constructs a new instance of <c>GeocodingException</c> from a
		/// serialized representation.
		/// </summary> 
		/// <param name="info">
		/// A <c>SerializationInfo</c> instance
		/// </param>
		/// <param name="context">
		/// A <c>StreamingContext</c> instance 
		/// </param>
		protected GeocodingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The code is not read from the SerializationInfo, so a deserialized exception always
			// reports -1.
			_code = -1;
		}

		/// <summary>
		/// Overrides Object.ToString()
		/// </summary>
		/// <returns>String representation of the exception </returns> 
		public override string ToString()
		{
			// Only the code is written; the message and the inner exception are left out of this
			// string.
			StringBuilder sb = new StringBuilder("Code=");

			sb.Append(this.Code);

			return sb.ToString();
		}
	}
}

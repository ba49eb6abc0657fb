using System;
using System.Text;
using System.Runtime.Serialization;


namespace TeltaTro.Wms
{
	/// <summary>
	/// A generic WMS exception that covers many error conditions.
	/// </summary>
	[Serializable()]
	public class WmsException : ApplicationException
	{
		/// <summary>
		/// These are parallel arrays: _message[i] goes with _code[i], and both have the same
		/// length.
		/// </summary>
		private readonly string[] _message;
		private readonly ExceptionCode[] _code;

		/// <summary>
		/// Construct with one (main) message from the server and one error code
		/// </summary>
		/// <param name="message">The Exception message</param>
		/// <param name="code">The original WMS code</param>
		public WmsException(string message, ExceptionCode code) : this(new [] {message}, new [] {code})
		{}

		/// <summary>
		/// Construct with message and code from the WMS server
		/// </summary>
		/// <param name="message">Array of messages</param>
		/// <param name="code">Array of codes</param>
		public WmsException(string[] message, ExceptionCode[] code)
		{
			// A valid exception needs at least one message, at least one code and equal counts. A
			// null element inside the arrays is still accepted.
			if (message == null || message.Length == 0) 
				throw new ArgumentException(WmsResourceManager.GetString("MissingMessageForException"));
			if (code == null || code.Length == 0) 
				throw new ArgumentException(WmsResourceManager.GetString("MissingCodeForException"));
			if (message.Length != code.Length) 
				throw new ArgumentException(WmsResourceManager.GetString("InvalidMessageOrCodeCount"));
		
			// Copies the caller's arrays, so later changes to them do not alter this exception.
			this._message = new String[message.Length];
			message.CopyTo(_message, 0);

			this._code = new ExceptionCode[code.Length];
			code.CopyTo(_code, 0);
		}

		/// <summary>
		/// Construct a generic exception
		/// </summary>
		public WmsException() : this(WmsResourceManager.GetString("UnknownWmsException"))
		{}

		/// <summary>
		/// Construct with one message and an unknown exception code
		/// </summary>
		/// <param name="msg">Exception message</param>
		public WmsException(string msg) : this(msg, ExceptionCode.Unknown)
		{}

		/// <summary>
		/// Construct with one message and an unknown exception code
		/// </summary>
		/// <param name="singleMessage">Exception message</param>
		/// <param name="e">The original Exception</param>
		public WmsException(string singleMessage, Exception e) : base(singleMessage, e)
		{
			// The checks are repeated here because this constructor must call base(singleMessage,
			// e) to keep the inner exception, and it cannot also chain to this(...). The
			// one-element arrays always pass them.
			string[] message = new [] {singleMessage};
			ExceptionCode[] code = new [] {ExceptionCode.Unknown};

			if (message == null || message.Length == 0) 
				throw new ArgumentException(WmsResourceManager.GetString("MissingMessageForException"));
			if (code == null || code.Length == 0) 
				throw new ArgumentException(WmsResourceManager.GetString("MissingCodeForException"));
			if (message.Length != code.Length) 
				throw new ArgumentException(WmsResourceManager.GetString("InvalidMessageOrCodeCount"));
		
			this._message = new String[message.Length];
			message.CopyTo(_message, 0);

			this._code = new ExceptionCode[code.Length];
			code.CopyTo(_code, 0);			
		}

		/// <summary>
		/// A special constructor from the <see cref="SerializationInfo"/> and <see cref="StreamingContext"/> required for serialization
		/// </summary>
		protected WmsException (SerializationInfo si, StreamingContext sc) : base (si, sc)
		{
			this._message = (string[]) si.GetValue("WmsMessages", typeof(string[]));
			this._code = (ExceptionCode[]) si.GetValue("WmsCodes", typeof(ExceptionCode[]));
		}

		/// <summary>
		/// Stores the codes and messages along with the base exception data for serialization
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("WmsMessages", _message, typeof(string[]));
			info.AddValue("WmsCodes", _code, typeof(ExceptionCode[]));
		}

		/// <summary>
		/// Gets a description of the Exception
		/// </summary>
		public override string Message
		{
			// Replaces the text given to the base constructor. Only the stored codes and messages
			// are shown.
			get
			{
				string code = WmsResourceManager.GetString("code");
				string message = WmsResourceManager.GetString("message");

				StringBuilder ret = new StringBuilder(100);
				// Each pair writes its code line before its message line, and every line starts
				// with "\n". An Unknown code or a null message is left out, so the result can be
				// empty. Example: InvalidSrs with "bad" gives "\n" + code label + ": InvalidSRS\n"
				// + message label + ": bad".
				for (int i = 0; i < _code.Length; ++i) 
				{
					if (_code[i] != ExceptionCode.Unknown) 
					{
						ret.Append("\n");
						ret.Append(code);
						ret.Append(": ");
						ret.Append(ToString(_code[i]));
					}
					if (_message[i] != null) 
					{
						ret.Append("\n");
						ret.Append(message);
						ret.Append(": ");
						ret.Append(_message[i]);
					}
				}

				return ret.ToString();
			}
		}
		
		/// <summary>
		/// Get the set of codes for this exception
		/// </summary>
		public ExceptionCode[] Codes
		{
			get {return _code;}
		}

		/// <summary>
		/// Get the set of messages for this exception
		/// </summary>
		public string[] Messages
		{
			get {return _message;}
		}

		/// <summary>
		/// Convert the <see cref="ExceptionCode"/> to a string type that can be used in parsing the xml.
		/// </summary>
		/// <param name="code">The code to transform</param>
		/// <returns>A string that can be used in parsing the xml</returns>
		public static string ToString(ExceptionCode code) 
		{
			// These strings are the names that appear in WMS exception XML. Unknown maps to null,
			// and any value not listed, such as an integer cast to ExceptionCode, throws.
			switch (code) 
			{
				case ExceptionCode.InvalidFormat:
					return "InvalidFormat";
				case ExceptionCode.InvalidSrs:
					return "InvalidSRS";
				case ExceptionCode.InvalidCrs:
					return "InvalidCRS";
				case ExceptionCode.InvalidPoint:
					return "InvalidPoint";
				case ExceptionCode.LayerNotDefined:
					return "LayerNotDefined";
				case ExceptionCode.StyleNotDefined:
					return "StyleNotDefined";
				case ExceptionCode.LayerNotQueryable:
					return "LayerNotQueryable";
				case ExceptionCode.CurrentUpdateSequence:
					return "CurrentUpdateSequence";
				case ExceptionCode.InvalidUpdateSequence:
					return "InvalidUpdateSequence";
				case ExceptionCode.MissingDimensionValue:
					return "MissingDimensionValue";
				case ExceptionCode.InvalidDimensionValue:
					return "InvalidDimensionValue";
				case ExceptionCode.Unknown:
					return null;
				default:
					throw new ArgumentException(
						System.String.Format(WmsResourceManager.GetString("InvalidErrorCode"), code));
			}
		}
	}
}

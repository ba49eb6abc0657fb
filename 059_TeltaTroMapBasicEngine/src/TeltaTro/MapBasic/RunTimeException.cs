using System;
using System.Reflection;
using System.Text;
using TeltaTro.L10N;
using TeltaTro.Windows;

namespace TeltaTro.MapBasic
{
    /// <summary>
    /// Summary description for RunTimeException.
    /// </summary>
    public class RunTimeException : ApplicationException
    {
        private int _errorCode = 0;
        private string _message = "";
        /// <summary>
        /// One resource reader for the whole type, built from this assembly. Both SetMessage
        /// overloads cast it to the localization Resources type to look up message text.
        /// </summary>
        private static TeltaTro.Windows.Resources _resources = new TeltaTro.Windows.Resources(Assembly.GetExecutingAssembly());

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RunTimeException()
        {
        }

        /// <summary>
        /// Constructor for general (non-errorcode) errors
        /// </summary>
        /// <param name="message">English language reason for the error.</param>
        public RunTimeException(string message)
        {
            // The text is stored as given, with no resource lookup and no formatting, so braces in
            // it stay literal.
            _message = message;
        }

        /// <summary>
        /// Constructor for general (non-errorcode) errors with information about the error.
        /// </summary>
        /// <param name="message">English language reason for the error.</param>
        /// <param name="arg0">Information specific to the exception.</param>
        public RunTimeException(string message, object arg0)
            : this(message, arg0, "")
        {
        }

        /// <summary>
        /// Constructor for general (non-errorcode) errors with information about the error.
        /// </summary>
        /// <param name="message">English language reason for the error.</param>
        /// <param name="arg0">Information specific to the exception.</param>
        /// <param name="arg1">Information specific to the exception.</param>
        public RunTimeException(string message, object arg0, object arg1)
        {
            // An error code of 0 marks a general error that has no resource entry behind it.
            _errorCode = 0;
            // The message is tried first as a resource key. If that fails, it is used directly as
            // a format string.
            SetMessage(message, arg0, arg1);
        }

        /// <summary>
        /// RunTimeException constructor
        /// </summary>
        /// <param name="errorCode">A valid error code (is looked up in resources).</param>
        public RunTimeException(int errorCode)
            : this(errorCode, "", "")
        {
        }

        /// <summary>
        /// RunTimeException constructor
        /// </summary>
        /// <param name="errorCode">A valid error code (is looked up in resources) with information.</param>
        /// <param name="arg0">Information specific to the exception.</param>
        public RunTimeException(int errorCode, object arg0)
            : this(errorCode, arg0, "")
        {
        }

        /// <summary>
        /// RunTimeException constructor
        /// </summary>
        /// <param name="errorCode">A valid error code (is looked up in resources) with information.</param>
        /// <param name="arg0">Information specific to the exception.</param>
        /// <param name="arg1">Information specific to the exception.</param>
        public RunTimeException(int errorCode, object arg0, object arg1)
        {
            // The code is kept even when its resource entry is missing, so callers can still
            // branch on ErrorCode.
            _errorCode = errorCode;
            SetMessage(errorCode, arg0, arg1);
        }

		/// <summary>
		/// For overloading additional information and using the original message and error code.
		/// </summary>
		/// <param name="message">message of* message format to use with the overloaded information</param>
		/// <param name="errorCode">errorcode that is looked up for the original message.</param>
		public RunTimeException( string message, int errorCode )
            : this(message, errorCode, "", "")
		{
		}

		/// <summary>
		/// For overloading additional information and using the original message and error code. First part if options or information.
		/// </summary>
		/// <param name="message">message of* message format to use with the overloaded information.</param>
		/// <param name="errorCode">errorcode that is looked up for the original message.</param>
		/// <param name="arg0">additional information</param>
		public RunTimeException( string message, int errorCode, object arg0) : this(message, errorCode, arg0, "")
		{
		}

		/// <summary>
		/// For overloading additional information and using the original message and error code.
		/// </summary>
		/// <param name="message">message of* message format to use with the overloaded information</param>
		/// <param name="errorCode">errorcode that is looked up for the original message</param>
		/// <param name="arg0">additional information</param>
		/// <param name="arg1">additional information</param>
		public RunTimeException( string message, int errorCode, object arg0, object arg1)
        {
            // Only the numeric code is exposed through ErrorCode; the message part only selects
            // the resource text.
            _errorCode = errorCode;
            // The key combines the code and the message. For example, code 5 with message "Open"
            // becomes "RunTime.5.Open". If no such entry exists, this composed key becomes the
            // message text.
            SetMessage(
                "RunTime." + errorCode.ToString() + "." + message,
                arg0,
                arg1);
        }

		/// <summary>
		/// generate exception from another
		/// </summary>
		/// <param name="errorCode"></param>
		/// <param name="exception"></param>
		public RunTimeException( int errorCode, Exception exception )
		{
			// Only the text of the wrapped exception is copied. It is not passed to the base
			// class, so InnerException stays null.
			_errorCode = errorCode;
			_message = exception.Message;
		}

		/// <summary>
		/// inherent original message, but add another string
		/// </summary>
		/// <param name="message">string to add after inheritance</param>
		/// <param name="errorCode">errorCode of the inherited message</param>
		/// <param name="ex">Exception to extend.</param>
		public RunTimeException( string message, int errorCode, Exception ex) : this(message, errorCode, ex.Message)
		{
		}

        /// <summary>
        /// Any exception from the lookup or the first Format falls through to the catch block.
        /// </summary>
        private void SetMessage(string msg, object arg0, object arg1)
        {
            try
            {
                _message = string.Format(((TeltaTro.L10N.Resources)_resources).GetString(msg), arg0, arg1);
            }
            catch
            {
                // Fallback: msg itself is formatted with arg0 and arg1 in {0} and {1}.
                _message = string.Format(msg, arg0, arg1);
            }
        }

        private void SetMessage(int errorCode, object arg0, object arg1)
        {
            try
            {
                // Resource keys for coded errors have the form "RunTime.<code>", for example
                // "RunTime.42".
                String format = ((TeltaTro.L10N.Resources)_resources).GetString("RunTime." + errorCode.ToString());
                _message = string.Format(format, arg0, arg1);
            }
            catch
            {
                // Fallback when the key cannot be looked up or formatted. For example, code 42
                // with "x" and "" gives "MapBasic error # 42: x". The two values are joined with
                // no separator.
                _message = "MapBasic error # " + errorCode + ": " + arg0.ToString() + arg1.ToString();
            }
        }
    
        /// <summary>
        /// The current error code of the error.
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
        }

        /// <summary>
        /// Message of the error.
        /// </summary>
        public override string Message
        {
            // This replaces the base message entirely. After the default constructor it returns an
            // empty string, never the ApplicationException default text.
            get
            {
                return _message;
            }
        }

    }
}

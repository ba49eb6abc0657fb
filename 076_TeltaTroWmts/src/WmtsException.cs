using System;
using System.Text;

namespace TeltaTro.Wmts
{

    /// <summary>
    /// Exceptions thrown while working with WMTS. 
    /// </summary>
    [
        Serializable()
    ]
    public class WmtsException : Exception
    {
        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <remarks>
        /// User constructions are not available.
        /// </remarks>
        /// <param name="message">The string of the exception.</param>
        /// <param name="exElem">The element of exception.</param>
        /// <param name="exceptionText">The exception stack.</param>
        internal WmtsException(string message, ExceptionElement exElem, string exceptionText = null)
        {
            // A null or empty message is rejected, and so is a null element, because Message reads
            // the element without a null check.
            if (message == null || message.Length == 0)
                throw new ArgumentException(WmtsResourceManager.GetString("TeltaTro.Wmts.MissingMessageForException"));

            if (exElem == null)
                throw new ArgumentException(WmtsResourceManager.GetString("TeltaTro.Wmts.MissingCodeForException"));

            _message = message;
            _exceptionElement = exElem;
            _exceptionText = exceptionText;

        }

    

        /// <summary>
        /// Private constructor to handle basic exceptions not characterized
        /// by more specific errors.
        /// </summary>
        private WmtsException() : this(WmtsResourceManager.GetString("TeltaTro.Wmts.UnknownWmtsException"))
        {
           
        }

        /// <summary>
        /// Internal constructor to handle basic exceptions not characterized
        /// by more specific errors.
        /// </summary>
        /// <param name="msg">The exception message.</param>
        internal WmtsException(string msg) : this(msg, new ExceptionElement(ExceptionCode.Unknown, null), null)
        {

        }

        /// <summary>
        /// Private constructor to handle basic exceptions not characterized
        /// by more specific errors.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="e">The exception.</param>
        private WmtsException(string message, Exception e) : base(message, e)
        {
            // A wrapped exception always gets the Unknown code with no locator, so Message shows
            // only the text line. The exception text stays null.
            ExceptionElement exElem = new ExceptionElement(ExceptionCode.Unknown, null);

            if (message == null || message.Length == 0)
                throw new ArgumentException(WmtsResourceManager.GetString("TeltaTro.Wmts.MissingMessageForException"));
            _message = message;
            _exceptionElement = exElem;
           
        }

        /// <summary>
        /// Private constructor to handle serialization and deserialization.
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        private WmtsException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base(si, sc)
        {
            _message = si.GetString("WmtsMessage");
            _exceptionText = si.GetString("WmtsExceptionText");
            _exceptionElement = new ExceptionElement((ExceptionCode)si.GetValue("WmtsExceptionCode", typeof(ExceptionCode)), si.GetString("WmtsExceptionLocator"));
        }

        /// <summary>
        /// Stores the message, the exception code and locator and the exception text for serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("WmtsMessage", _message);
            info.AddValue("WmtsExceptionText", _exceptionText);
            info.AddValue("WmtsExceptionCode", _exceptionElement.ExceptionCode, typeof(ExceptionCode));
            info.AddValue("WmtsExceptionLocator", _exceptionElement.Locator);
        }

        /// <summary>
        /// The exception message.
        /// </summary>
        public override string Message
        {
            get
            {
                // The labels come from the resource manager and follow the current localization.
                // Only the code name and the locator text are written unlocalized.
                string strCode = WmtsResourceManager.GetString("TeltaTro.Wmts.ExceptionCode");
                string strMessage = WmtsResourceManager.GetString("TeltaTro.Wmts.ExceptionMessage");
                string strLocator = WmtsResourceManager.GetString("TeltaTro.Wmts.ExceptionLocator");
                StringBuilder msgBuilder = new StringBuilder(100);

                // The code line is written only for a known code, so an Unknown code also hides
                // the locator, even when one was given.
                if (_exceptionElement.ExceptionCode != ExceptionCode.Unknown)
                {
                    // Each part starts on a new line, so the result begins with a line break. For
                    // example, code InvalidParameterValue, locator "format" and message "Bad
                    // value" give a line break, then "<code label>: InvalidParameterValue <locator
                    // label>: format", then a line break and "<message label>: Bad value".
                    msgBuilder.Append(Environment.NewLine);
                    msgBuilder.Append(strCode);
                    msgBuilder.Append(": ");
                    msgBuilder.Append(ToString(_exceptionElement.ExceptionCode));
                    if (_exceptionElement.Locator != null)
                    {
                        msgBuilder.Append(" ");
                        msgBuilder.Append(strLocator);
                        msgBuilder.Append(": ");
                        msgBuilder.Append(_exceptionElement.Locator);
                    }
                }

                if (_message != null)
                {
                    msgBuilder.Append(Environment.NewLine);
                    msgBuilder.Append(strMessage);
                    msgBuilder.Append(": ");
                    msgBuilder.Append(_message);
                }
                
                return msgBuilder.ToString();
            }
        }

        /// <summary>
        /// Exception element.
        /// Containing exception code and locator.
        /// </summary>
        public ExceptionElement Code
        {
            get
            {
                return _exceptionElement;
            }
        }

        /// <summary>
        /// The text of stack.
        /// </summary>
        public string ExceptionText
        {
            get
            {
                return _exceptionText;
            }
        }

        /// <summary>
        /// Each code maps to its name as literal text, so renaming an enum member does not change
        /// the output. Unknown maps to an empty string, though Message never passes it.
        /// </summary>
        private static string ToString(ExceptionCode code)
        {
            switch (code)
            {
                case ExceptionCode.OperationNotSupported:
                    return "OperationNotSupported";
                case ExceptionCode.MissingParameterValue:
                    return "MissingParameterValue";
                case ExceptionCode.InvalidParameterValue:
                    return "InvalidParameterValue";
                case ExceptionCode.VersionNegotiationFailed:
                    return "VersionNegotiationFailed";
                case ExceptionCode.InvalidUpdateSequence:
                    return "InvalidUpdateSequence";
                case ExceptionCode.TileOutOfRange:
                    return "TileOutOfRange";
                case ExceptionCode.PointIJOutOfRange:
                    return "PointIJOutOfRange";
                case ExceptionCode.NoApplicableCode:
                    return "NoApplicableCode";
                case ExceptionCode.Unknown:
                    return string.Empty;
                // This is reached only for values outside the listed members, such as an integer
                // cast to ExceptionCode. The value is included in the error text.
                default://should never happen
                    throw new ArgumentException(string.Format(WmtsResourceManager.GetString("TeltaTro.Wmts.InvalidExceptionCode"), code));
            }//switch           
        }

        private readonly string _message;
        private readonly ExceptionElement _exceptionElement;
        private readonly string _exceptionText;
    }
}

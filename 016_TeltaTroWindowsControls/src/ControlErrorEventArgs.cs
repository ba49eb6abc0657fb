using System;

namespace TeltaTro.Windows.Controls
{
  /// <summary>
  /// Event data describing a control validation error.
  /// </summary>
	public class ControlErrorEventArgs : System.EventArgs
    {
        private ControlErrorType m_ControlErrorType;
        /// <summary>
        /// Without arguments the error text is empty and the type is NONE.
        /// </summary>
        public ControlErrorEventArgs():this("",ControlErrorType.NONE)
        {}
        public ControlErrorEventArgs(string ErrorMsg):this(ErrorMsg,ControlErrorType.NONE)
        {}
        public ControlErrorEventArgs(ControlErrorType type):this("",type)
        {}
        private string m_ErrorText="";
        public ControlErrorEventArgs(string ErrorMsg,ControlErrorType type)
        {
            // The message is stored as given, so a null message yields a null ErrorText.
            m_ErrorText = ErrorMsg;
            m_ControlErrorType = type;
        }
        ///<summary>
        ///This is the Error Text that will be displayed when validation fails
        ///</summary>	
        public string ErrorText
        {
            get {return m_ErrorText;}
            set {m_ErrorText = value;}
        }
        ///<summary>
        ///This is the type of error that occured.
        ///</summary>	
        public ControlErrorType ErrorType
        {
            // The type is fixed at construction, whereas handlers may replace ErrorText.
            get {return m_ControlErrorType;}
        }
        /// <summary>
        /// Type of control error
        /// </summary>
        public enum ControlErrorType
        {
            /// <summary>
            /// This is the first member, so it is the enum default and means no error.
            /// </summary>
            NONE,
            /// <summary>
            /// Negative value
            /// </summary>
            CONTROL_ERROR_NEGATIVE,
            /// <summary>
            /// Not a number
            /// </summary>
            CONTROL_ERROR_NON_NUMERIC,
            /// <summary>
            /// Outside the valid range
            /// </summary>
            CONTROL_ERROR_OUT_OF_RANGE,
            /// <summary>
            /// Empty
            /// </summary>
            CONTROL_ERROR_BLANK,
            /// <summary>
            /// Value is zero
            /// </summary>
            CONTROL_ERROR_ZERO,
            // The names the property pages of 006 use for the same errors.
            FormatType = CONTROL_ERROR_NON_NUMERIC,
            NotNumeric = CONTROL_ERROR_NON_NUMERIC,
            ConversionError = CONTROL_ERROR_NON_NUMERIC,
            InvalidFormat = CONTROL_ERROR_NON_NUMERIC,
            InvalidNumber = CONTROL_ERROR_NON_NUMERIC,
            NonNegative = CONTROL_ERROR_NEGATIVE,
            Negative = CONTROL_ERROR_NEGATIVE,
            NegativeNotAllowed = CONTROL_ERROR_NEGATIVE,
            InvalidNumberNotNegative = CONTROL_ERROR_NEGATIVE,
            Range = CONTROL_ERROR_OUT_OF_RANGE,
            OutofRange = CONTROL_ERROR_OUT_OF_RANGE,
            OutOfRange = CONTROL_ERROR_OUT_OF_RANGE,
            InvalidNumberOutOfRange = CONTROL_ERROR_OUT_OF_RANGE,
            Required = CONTROL_ERROR_BLANK,
            InvalidBlank = CONTROL_ERROR_BLANK,
            Zero = CONTROL_ERROR_ZERO,
            ZeroNotAllowed = CONTROL_ERROR_ZERO,
            InvalidNumberZero = CONTROL_ERROR_ZERO
        }
    }
}

namespace TeltaTro.MapBasic
{
	using System;
	/// <summary>
	/// The Exception thrown when the Parser fails.
	/// </summary>
	public class MBParserException: ApplicationException
	{
		/// <summary>
		/// Construct a new Exception of MBParserException type.
		/// </summary>
		public MBParserException()
			: base()
		{
		}
		/// <summary>
		/// Construct a new Exception of MBParserException type. This signals
		/// to the passed in parameter info.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public MBParserException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// The general Exception thrown for an "End" statement whose keyword ends none of the blocks
	/// that have their own exception.
	/// </summary>
	public class MBParserEndException: MBParserException
	{
		/// <summary>
		/// This is the only constructor, so a message is required. The other End exceptions take
		/// none, because their type alone tells which block ended. Every End exception derives from
		/// MBParserException, so catch clauses for them must come before one for MBParserException.
		/// </summary>
		public MBParserEndException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// The Exception thrown when the "End Case" statement is found.
	/// </summary>
	public class MBParserEndCaseException: MBParserException
	{
		/// <summary>
		/// Construct a new Exception of MBParserEndCaseException type.
		/// </summary>
		public MBParserEndCaseException()
			: base()
		{
		}
	}

	/// <summary>
	/// The Exception thrown when the "End Sub" statement is found.
	/// </summary>
	public class MBParserEndSubException: MBParserException
	{
		/// <summary>
		/// Construct a new Exception of MBParserEndSubException type.
		/// </summary>
		public MBParserEndSubException()
			: base()
		{
		}
	}

	/// <summary>
	/// The Exception thrown when the "End If" statement is found.
	/// </summary>
	public class MBParserEndIfException: MBParserException
	{
		/// <summary>
		/// Construct a new Exception of MBParserEndIfException type.
		/// </summary>
		public MBParserEndIfException()
			: base()
		{
		}
	}

	/// <summary>
	/// The Exception thrown when the "End Function" statement is found.
	/// </summary>
	public class MBParserEndFunctionException: MBParserException
	{
		/// <summary>
		/// Construct a new Exception of MBParserEndFunctionException type.
		/// </summary>
		public MBParserEndFunctionException()
			: base()
		{
		}
	}
}

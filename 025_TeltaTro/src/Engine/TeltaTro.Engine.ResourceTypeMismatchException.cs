using System;
using System.Resources;
using TeltaTro.Engine;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Exception representing where a resource type did not match the expected type.
	/// </summary>
	[Serializable()]
	public class ResourceTypeMismatchException : ApplicationException
	{
		#region Declarations

		private const string messageTemplate = "Resource {0} is type {1}; expected type {2}.";
		private string _resourceId;
		private Type _expectedType;
		private Type _actualType;

		#endregion Declarations

		#region Construction

		/// <summary>
		/// Initialises a new <see cref="ResourceTypeMismatchException"/>.
		/// </summary>
		/// <param name="resId">The resource id that was mismatched.</param>
		/// <param name="expectedType">The type that was expected.</param>
		/// <param name="actualType">The type that was returned.</param>
		public ResourceTypeMismatchException(string resId, Type expectedType, Type actualType) : base()
		{
			// All three values are required because the message prints each of them.
			if (resId == null || resId.Length == 0)
				throw new ArgumentException();

			if (expectedType == null)
				throw new ArgumentNullException();

			if (actualType == null)
				throw new ArgumentNullException();

			_resourceId = resId;
			_expectedType = expectedType;
			_actualType = actualType;
		}

		#endregion Construction

		#region Message

		/// <summary>
		/// A description of the error.
		/// </summary>
		public override string Message
		{
			get
			{
				// The actual type is printed before the expected one, matching the template order.
				return string.Format(ResourceTypeMismatchException.messageTemplate, _resourceId, _actualType.ToString(), _expectedType.ToString());
			}
		}

		#endregion Message

		#region Properties

		/// <summary>
		/// The resource that was not the expected type.
		/// </summary>
		public string ResourceId { get { return _resourceId; } }
		#endregion Properties
	}
}

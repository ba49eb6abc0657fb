using System;
using System.Resources;
using System.Reflection;
using TeltaTro.Engine;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Exception representing a resource not found by the <see cref="Resources"/> class.
	/// </summary>
	[Serializable()]
	public class ResourceNotFoundException : ApplicationException
	{
		#region Declarations

		private const string messageTemplate = "Cannot find resource {0} in table {1} within assembly {2}.";
		private string _resourceId;
		private string _resourceTable;
		private Assembly _assembly;

		#endregion Declarations

		#region Construction

		/// <summary>
		/// Initialises a new <see cref="ResourceNotFoundException"/>.
		/// </summary>
		/// <param name="resId">The resource that was not found.</param>
		/// <param name="resTable">The resource table where the resource was not found.</param>
		/// <param name="assembly">The assembly where the resource was not found.</param>
		public ResourceNotFoundException(string resId, string resTable, Assembly assembly) : base()
		{
			// Empty ids and table names are rejected so the message never has blank fields.
			if (resId == null || resId.Length == 0)
				throw new ArgumentException();

			if (resTable == null || resTable.Length == 0)
				throw new ArgumentException();

			if (assembly == null)
				throw new ArgumentNullException();

			_resourceId = resId;
			_resourceTable = resTable;
			_assembly = assembly;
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
				// The message is built on each read from the stored fields and shows only the
				// simple assembly name.
				return string.Format(ResourceNotFoundException.messageTemplate, _resourceId, _resourceTable, _assembly.GetName().Name);
			}
		}

		#endregion Message

		#region Properties

		/// <summary>
		/// The resource that was not found.
		/// </summary>
		public string ResourceId { get { return _resourceId; } }


		/// <summary>
		/// The resource table containing the resource that was not found.
		/// </summary>
		public string ResourceTable { get { return _resourceTable; } }


		/// <summary>
		/// The assembly where the resource was not found.
		/// </summary>
		public Assembly Assembly { get { return _assembly; } }

		#endregion Properties
	}
}

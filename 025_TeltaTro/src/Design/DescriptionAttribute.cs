using System;
using System.Resources;

namespace TeltaTro.Design
{
	/// <summary>
	/// A property grid description read from a string resource table of the assembly that holds a given type.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private readonly string _resourceName;
		private readonly string _resourceTable;
		private readonly Type _type;
		private bool _looked;

		public DescriptionAttribute(string resourceName, string resourceTable, Type type)
		{
			_resourceName = resourceName;
			_resourceTable = resourceTable;
			_type = type;
		}

		public override string Description
		{
			get
			{
				if (!_looked)
				{
					_looked = true;
					string description = null;
					try
					{
						description = new ResourceManager(_resourceTable, _type.Assembly).GetString(_resourceName);
					}
					catch (MissingManifestResourceException)
					{
					}
					// A missing table or entry leaves the resource name as the description.
					DescriptionValue = description ?? _resourceName;
				}
				return DescriptionValue;
			}
		}
	}
}

using System;
using System.Resources;

namespace TeltaTro.Design
{
	/// <summary>
	/// A property grid category read from a string resource table of the assembly that holds a given type.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class CategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		private readonly string _resourceTable;
		private readonly Type _type;

		public CategoryAttribute(string resourceName, string resourceTable, Type type)
			: base(resourceName)
		{
			_resourceTable = resourceTable;
			_type = type;
		}

		protected override string GetLocalizedString(string value)
		{
			try
			{
				return new ResourceManager(_resourceTable, _type.Assembly).GetString(value);
			}
			catch (MissingManifestResourceException)
			{
				// A missing table leaves the resource name as the category.
				return null;
			}
		}
	}
}

using System.Reflection;

namespace TeltaTro.Mapping.Windows.Application
{
	/// <summary>
	/// Resource manager that loads the localized resources of this assembly.
	/// </summary>
	internal sealed class ResourceManager:
		TeltaTro.Windows.Resources
	{
		/// <summary>
		/// Constructor that makes the resources load from the given assembly.
		/// </summary>
		private ResourceManager( Assembly resourceAssembly ) : base( resourceAssembly ) { }

		/// <summary>
		/// The resource manager for this assembly.
		/// </summary>
		public static ResourceManager Resources = new ResourceManager( System.Reflection.Assembly.GetExecutingAssembly() );
	}
}

using System.Reflection;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// represents an internal resource manager
	/// this is created so this library can use
	/// resources without having to rely on the public
	/// interface specified from the compiled
	/// TeltaTro.Windows.Resources.Resources class.
	/// </summary>
	internal sealed class ResourceManager : TeltaTro.Windows.Resources
	{
		ResourceManager(Assembly resourceAssembly) : base(resourceAssembly)
		{
		}

		/// <summary>
		/// Single shared instance; the constructor is private.
		/// </summary>
		public static ResourceManager Resources = new ResourceManager(Assembly.GetExecutingAssembly());

	}
}

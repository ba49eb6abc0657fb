/*
 * Shares one static resource reader built over the executing assembly; the private constructor
 * blocks outside construction.
 */
using System.Reflection;

namespace TeltaTro.Browser.Windows.Application
{
    internal sealed class ResourceManager: TeltaTro.Windows.Resources
	{

		private ResourceManager(Assembly resourceAssembly) : base (resourceAssembly)
		{}

		public static ResourceManager Resources = new ResourceManager(System.Reflection.Assembly.GetExecutingAssembly());
	}

}

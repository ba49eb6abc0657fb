/*
 * Exposes one shared resource manager, built from the assembly that defines IApplication, through
 * the static Resources field; the private constructor keeps other code from creating more.
 */
using System.Runtime.CompilerServices;

using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using System.Reflection;

namespace TeltaTro.Layout.Windows
{
    internal sealed class AppResourceManager : TeltaTro.Windows.Resources
    {
        public static AppResourceManager Resources =
            new AppResourceManager(Assembly.GetAssembly(typeof(IApplication)));


        private AppResourceManager(Assembly resourceAssembly)
            : base(resourceAssembly)
        {
        }
    }
}

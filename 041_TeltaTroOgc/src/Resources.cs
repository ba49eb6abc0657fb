using System.Reflection;

namespace TeltaTro.Ogc
{
  /// <summary>
  /// Lazily builds one shared resource lookup for this assembly, named TeltaTro.Ogc.
  /// </summary>
  class Resources
  {
    private static Engine.Resources _resources;
    internal static Engine.Resources ResourceManager
    {
      get
      {
        if (_resources == null)
          _resources = new Engine.Resources(Assembly.GetExecutingAssembly(), "TeltaTro.Ogc");

        return _resources;
      }
    }
  }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace TeltaTro.Xml
{
  /// <summary>
  /// Resolves schema includes and imports from the resources embedded in this assembly, by file name;
  /// any other URI is resolved as a plain URL.
  /// </summary>
  internal class XmlEmbeddedResourceResolver : XmlUrlResolver
  {
    public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
    {
      Assembly assembly = GetType().Assembly;
      string suffix = "." + Path.GetFileName(absoluteUri.LocalPath);
      string name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
      if (name != null)
        return assembly.GetManifestResourceStream(name);
      return base.GetEntity(absoluteUri, role, ofObjectToReturn);
    }
  }
}

/*
 * Maps a localized string back to its English resource text. It searches the assembly's embedded
 * .resources for an entry whose current-UI-culture value equals the string, then reads the same
 * key with the thread's cultures set to "en", and restores them afterward. Returns empty when
 * nothing matches or any step throws.
 */
using System;
using System.Linq;
using System.Resources;
using System.Threading;

namespace TeltaTro.MelsaNex.Base
{
  public class ResourceHelper
  {
    /// <summary>
    /// Get the english resource value of the given value.
    /// Return empty string if it's not found.
    /// </summary>
    /// <param name="assembly">The assembly that resource is loaded</param>
    /// <param name="value">The current value used by the assembly</param>
    /// <returns>English resource value</returns>
    public static string GetEnglishResourceValue(System.Reflection.Assembly assembly, string value)
    {
      var ret_str = string.Empty;

      if (assembly == null || string.IsNullOrEmpty(value))
      {
        return ret_str;
      }

      var origianl_culture = Thread.CurrentThread.CurrentCulture;
      var original_ui_culture = Thread.CurrentThread.CurrentUICulture;

      // Only a UI culture named exactly "en" takes this shortcut; "en-US" still goes through the
      // lookup.
      if (string.Equals(original_ui_culture.Name, "en", StringComparison.InvariantCultureIgnoreCase))
      {
        ret_str = value;
        return ret_str;
      }

      try
      {
        var resource_key_name = string.Empty;
        var base_name = string.Empty;
        foreach (var resource_type_name in assembly.GetManifestResourceNames())
        {
          var endIndex = resource_type_name.LastIndexOf(".resources", StringComparison.Ordinal);

          // A manifest name such as "App.Properties.Resources.resources" gives the base name
          // "App.Properties.Resources".
          if (endIndex > 0)
          {
            //find base Name of resource manager
            var baseName = resource_type_name.Remove(endIndex);
            var resourceSet = new ResourceManager(baseName, assembly).GetResourceSet(Thread.CurrentThread.CurrentUICulture, true, true);

            if (resourceSet != null)
            {
              // The first matching entry in manifest order wins, so a string shared by two keys
              // resolves to whichever key is found first.
              var result = resourceSet.OfType<System.Collections.DictionaryEntry>()
                   .FirstOrDefault(dictionaryEntry => dictionaryEntry.Value.ToString() == value);

              if (!string.IsNullOrEmpty(result.Key?.ToString()))
              {
                resource_key_name = result.Key.ToString();
                base_name = baseName;
                break;
              }
            }
          }
        }

        if (!string.IsNullOrEmpty(resource_key_name))
        {
          //switch language to English
          var newCultureInfo = new System.Globalization.CultureInfo("en");
          // Both cultures are switched because GetString reads the thread's UI culture; the
          // finally block restores them even if the lookup throws.
          Thread.CurrentThread.CurrentCulture = newCultureInfo;
          Thread.CurrentThread.CurrentUICulture = newCultureInfo;

          ret_str = new ResourceManager(base_name, assembly).GetString(resource_key_name);
        }
      }
      catch (Exception)
      {
        //No-OPT
      }
      finally
      {
        //Set culture back
        Thread.CurrentThread.CurrentCulture = origianl_culture;
        Thread.CurrentThread.CurrentUICulture = original_ui_culture;
      }

      return ret_str;
    }
  }
}

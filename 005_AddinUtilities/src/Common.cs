/*
 * Static helpers for an add-in hosted by TeltaTro Professional. A device identifier is stored as a
 * string under a per-user registry key, through GetValue and SetValue, which share the _root path.
 * Folder lookups evaluate MapBasic expressions in the host. Extension methods wrap MapBasic
 * commands for version, language, application termination and notifications.
 */
using System;
using System.IO;
using TeltaTro.Types;
using Microsoft.Win32;

namespace AddinUtilities
{
  public static class Common
  {
    static string _root = @"Software\TeltaTro\TeltaTro\Professional";
    private static string _deviceId = "DeviceID";

    public static Guid DeviceId
    {
      get
      {
        // Returns Guid.Empty when the key is absent (GetValue gives an empty string), the value is
        // missing (null) or the text does not parse, since a failed TryParse leaves id empty.
        var id = Guid.Empty;
        var val = GetValue(_deviceId);
        if (val != null) Guid.TryParse(val, out id);

        return id;
      }
      set
      {
        // SetValue only opens an existing key, so if the key is missing nothing is written and the
        // getter keeps returning Guid.Empty.
        SetValue(_deviceId, value.ToString());
      }
    }

    public static Uri PathToUri(string uri)
    {
      try
      {
        // A string that Uri rejects, including null, yields null rather than an exception.
        return new Uri(uri, UriKind.RelativeOrAbsolute);
      }
      catch (Exception)
      {
        return null;
      }
    }
    public static string GetToolDirectory(ITeltaTroPro pro, IMapBasicApplication currentApplication)
    {
      try
      {
        var toolpath = pro.EvalMapBasicCommandEx("GetFolderPath$(FOLDER_MI_LOCAL_APPDATA)", true);
        toolpath = Path.Combine(toolpath, "Tools");
        return toolpath;
      }
      catch (Exception)
      {
        // Fallback when the host evaluation throws: the parent of the running MBX's folder, e.g.
        // C:\A\B\app.mbx gives C:\A\B, then C:\A\ after resolving "..\".
        var toolpath = Path.GetDirectoryName(currentApplication.MbxPath);
        if (toolpath != null)
          toolpath = Path.GetFullPath(Path.Combine(toolpath, @"..\"));

        return toolpath;
      }
    }

    public static string GetLocalAppDataDirForMiPro(ITeltaTroPro mipro)
    {
      return mipro.EvalMapBasicCommand(@"GetFolderPath$(-2)");
    }

    private static string GetValue(string name)
    {
      string value = string.Empty;
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(_root, false))
      {
        if (key != null)
        {
          value = key.GetValue(name) as string;
          key.Close();
        }
      }
      return value;
    }

    private static void SetValue(string name, string value)
    {
      try
      {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(_root, true))
        {
          if (key != null) key.SetValue(name, value);
        }
      }
      catch (Exception)
      {
        // May not have rights
      }
    }

    public static string GetMiProFullVersion(this ITeltaTroPro pro)
    {
      return pro.EvalMapBasicCommand("SystemInfo(19)");
    }

    public static string GetMiProMajorVersion(this ITeltaTroPro pro)
    {
      return pro.EvalMapBasicCommand("SystemInfo(3)");
    }

    public static void TerminateMapBasicApplication(this ITeltaTroPro pro, string appName) 
    {
      // Doubling embedded quotes keeps the name one MapBasic string literal: a"b becomes "a""b". A
      // null name produces empty quotes.
      var safeName = appName?.Replace("\"", "\"\"");
      pro.RunMapBasicCommand($@"terminate application ""{safeName}""", false);
    }

    public static void ShowNotificationInPro(this ITeltaTroPro pro, string message, int duration = 10000)
    {
      var notification = new NotificationObject()
      {
        Message = message,
        Title = "TeltaTro Marketplace",
        TimeToShow = duration,
        Type = NotificationType.Info
      };

      pro.ShowNotification(notification);
    }

    public static string GetCurrentLanguage(this ITeltaTroPro pro)
    {
      return pro.EvalMapBasicCommand("SystemInfo(23)");
    }
  }
}

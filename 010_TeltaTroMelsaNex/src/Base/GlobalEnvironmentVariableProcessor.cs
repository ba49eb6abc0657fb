using System;
using System.Diagnostics;
using System.Security;

namespace TeltaTro.MelsaNex.Base
{
  /// <summary>
  /// This Helper class is used to process global language settings for this library only and please do not use it elsewhere.
  /// The setting is kept in an environment variable of the current process.
  /// </summary>
  public static class GlobalEnvironmentVariableProcessor
  {
    private static readonly object _objLock = new object();
    private const string _strEnvVarIsEnglishMelsaNex = "IsEnglishMelsaNex";

    /// <summary>
    /// Stores the flag as a process environment variable, so it is seen by every thread of this
    /// process only; failures are ignored.
    /// </summary>
    public static void IsEnglishMelsaNex(bool bIsEnglishMelsaNex)
    {
      lock (_objLock)
      {
        try
        {
          System.Environment.SetEnvironmentVariable(_strEnvVarIsEnglishMelsaNex, bIsEnglishMelsaNex ? "true" : "false", EnvironmentVariableTarget.Process);
        }
        catch
        {
          //no-opt
        }
      }
    }

    /// <summary>
    /// Any value other than exactly "true" reads as false, including an unset variable.
    /// </summary>
    public static bool IsEnglishMelsaNex()
    {
      // Only kept when the read throws; a missing variable gives null and so false.
      string str_value = "true";
      lock (_objLock)
      {
        try
        {
          str_value = System.Environment.GetEnvironmentVariable(_strEnvVarIsEnglishMelsaNex, EnvironmentVariableTarget.Process);
        }
        catch
        {
          //no-opt
        }
      }

      return "true" == str_value;
    }

  }
}

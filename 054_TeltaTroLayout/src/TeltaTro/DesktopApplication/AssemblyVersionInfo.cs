using System.Reflection;
namespace TeltaTro.DesktopApplication {
   /// <summary>
   /// Class that holds the version number information for this assembly. See AssemblyVersion
   /// in AssemblyInfo.cs
   /// </summary>
   internal class AssemblyVersionInfo {
      /// <summary>
      /// Kept as strings so the parts can be joined into a version attribute string.
      /// </summary>
      public const string MajorVersion="0";
      public const string MinorVersion="3";
      public const string BuildNumber="0";
      public const string Revision="371";
   }
}

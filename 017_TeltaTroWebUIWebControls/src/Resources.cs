using System;
using System.IO;
using System.Reflection;
using TeltaTro.L10N;


namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// TeltaTro Web Resource class
	/// </summary>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class Resources
	{
		#region ResourceManager
		/// <summary>
		/// This is static, so one instance is shared by all requests in the application domain.
		/// </summary>
		private static TeltaTro.L10N.Resources _resources;
		
		private static TeltaTro.L10N.Resources ResourceManager
		{
			get
			{
				// The resource set is built on first access from this assembly's
				// "TeltaTro.Web.UI.WebControls.Resources" and reused afterwards.
				if(_resources == null)
					_resources = new TeltaTro.L10N.Resources(System.Reflection.Assembly.GetExecutingAssembly(), "TeltaTro.Web.UI.WebControls.Resources");
				return _resources;
			}
		}
		#endregion ResourceManager

		/// <summary>
		/// GetString method
		/// </summary>
		/// <seealso cref="System.Reflection.Assembly.GetExecutingAssembly"/>
		/// <seealso cref="TeltaTro.L10N.Resources.GetString"/>
		/// <param name="resName"></param>
		/// <returns>string</returns>
		public static String GetString(string resName)
		{
			return ResourceManager.GetString(resName);
		}
        
		/// <summary>
		/// GetFile method
		/// </summary>
		/// <seealso cref="System.Reflection.Assembly.GetExecutingAssembly"/>
		/// <seealso cref="TeltaTro.L10N.Resources.GetFile"/>
		/// <param name="resName"></param>
		/// <returns>Stream</returns>
		public static Stream GetFile(string resName)
		{
			return ResourceManager.GetFile(resName);
		}
	}
     
	/// <summary>
	/// Utility class to get internal L10N Resources.
	/// </summary>
	internal class L10NUtils
	{
		#region ResourceManager
		/// <summary>
		/// This uses the same assembly and base name as Resources, but keeps its own cached
		/// instance.
		/// </summary>
		private static TeltaTro.L10N.Resources _resources;
		
		internal static TeltaTro.L10N.Resources Resources
		{
			get
			{
				if(_resources == null)
					_resources = new TeltaTro.L10N.Resources(System.Reflection.Assembly.GetExecutingAssembly(),"TeltaTro.Web.UI.WebControls.Resources");
				return _resources;
			}
		}
		#endregion ResourceManager
	}
}

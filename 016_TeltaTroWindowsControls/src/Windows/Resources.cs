using System.Reflection;

namespace TeltaTro.Windows
{
	/// <summary>
	/// Localised resources of a desktop assembly: its tables are named
	/// "&lt;assembly name&gt;.Resources.Strings", ".Bitmaps", ".Icons", ".Cursors" and ".Files".
	/// </summary>
	public class Resources : TeltaTro.L10N.Resources
	{
		private static Resources _resources;

		public Resources(Assembly resourceAssembly)
			: base(resourceAssembly, resourceAssembly.GetName().Name + ".Resources")
		{
		}

		public Resources(Assembly resourceAssembly, string tablePrefix)
			: base(resourceAssembly, tablePrefix)
		{
		}

		/// <summary>
		/// The shared resources of the desktop controls and dialogs (this assembly).
		/// </summary>
		public static Resources GetResources()
		{
			if (_resources == null)
				_resources = new Resources(typeof(Resources).Assembly);
			return _resources;
		}
	}

	/// <summary>
	/// The resources of this assembly, for code that reaches them by this name.
	/// </summary>
	internal class L10NUtils
	{
		internal static Resources Resources
		{
			get { return Resources.GetResources(); }
		}
	}
}

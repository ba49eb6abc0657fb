using System.Drawing;
using System.Drawing.Printing;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Application
{
	#region Region IPreferences

	/// <summary>
	/// An interface for setting and getting application preferences.
	/// </summary>
	internal interface IPreferences : IPreferencesReader, IPreferencesWriter
	{
		/// <summary>
		/// Save values to persistent store
		/// </summary>
		void Save();

		/// <summary>
		/// Write a custom preference value to the application's preferences file. Preference file may not support 
		/// storing all .Net objects. 
		/// </summary>
		void SetCustomPreference(string category, string name, object val);

		/// <summary>
		/// Get a custom preference from the preferences file.
		/// </summary>
		object GetCustomPreference(string category, string name);

		/// <summary>
		/// Determine if a custom preference has been previously cached.
		/// </summary>
		bool HasCustomPreference(string category, string name);
	}
	#endregion Region IPreferences
}

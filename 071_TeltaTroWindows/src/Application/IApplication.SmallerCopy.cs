using TeltaTro.Windows.Framework;
using TeltaTro.Styles;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Data;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Provides an application-wide view of the application object model.
	/// </summary>
	public interface IApplication : TeltaTro.Windows.Framework.IApplication
	{
		/// <summary>
		/// Gets the global table collection.
		/// </summary>
		TableManager TableManager
		{
			get;
		}

		/// <summary>
		/// Gets a repository of localized resources in the current application.
		/// </summary>
		Resources Resources
		{
			get;
		}

		/// <summary>
		/// Gets the application's preferences.
		/// </summary>
		IPreferencesReader PreferencesReader
		{
			get;
		}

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

		/// <summary>
		/// Gets the statistics dialog.
		/// </summary>
		StatisticsForm StatisticsForm
		{
			get;
		}	

		/// <summary>
		/// Gets the layer contrl dialog.
		/// </summary>
		LayerControlForm LayerControlForm
		{
			get;
		}	

		/// <summary>
		/// Gets the MRU service.
		/// </summary>
		MruService MruService
		{
			get;
		}	
	}
}

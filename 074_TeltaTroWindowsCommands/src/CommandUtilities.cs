/*
 * Static helpers shared by the commands: a resource set loaded lazily from this assembly on first
 * read, and the application's MRU service, fetched from the application object on every access.
 */
using System.Reflection;

using TeltaTro.Windows.Application;
using ApplicationWindow=TeltaTro.Windows.Application.Application ;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Commands
{
	public class CommandUtilities
	{	
		private static TeltaTro.Windows.Resources _resources;

		/// <summary>
		/// Utilities class initializer
		/// </summary>
		private static void InitResources()
		{
			_resources = new TeltaTro.Windows.Resources(System.Reflection.Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Gets the resources for this project
		/// </summary>
		static public Resources Resources
		{
			get
			{
				// First read builds the set; later reads reuse it.
				if (null==_resources)
				{
					InitResources();
				}
				return _resources;
			}
		}

		static public MruService MruService
		{
			get
			{
				return TeltaTro.Windows.Application.Application.GetApplication().MruService;
			}
		}
	}
}

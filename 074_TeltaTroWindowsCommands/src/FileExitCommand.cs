using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;

using ApplicationWindows=TeltaTro.Windows.Application.Application ;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command object used to implement "File > Exit"
	/// </summary>
	public sealed class FileExitCommand : CommandBase
	{
		/// <summary>
		/// Static FileExitCommand object
		/// </summary>
		public static readonly FileExitCommand Instance = new FileExitCommand() ;

		private FileExitCommand()
			: base(true)
		{
		}

		/// <summary>
		/// The Execute function is called by the Window Menu framework, when calling the
		/// this managed object it ties to the File menu Exit item.
		/// </summary>
		public override void Execute()
		{
			// The main form is closed before the tables; if closing throws, the tables stay open.
			ApplicationWindows application = ApplicationWindows.GetApplication() as ApplicationWindows ;
			application.ApplicationForm.Close() ;						
			TableManager.CloseAll();
		}
	}
}

namespace TeltaTro.MIx 
{
	/// <summary>
	/// Interface defintion for MIDI
	/// </summary>
	public interface IMIx
	{
		/// <summary>
		/// Gets the hosting application.
		/// </summary>
		TeltaTro.Windows.Application.IApplication MiPro
		{
			get;
		}

		/// <summary>
		/// Runs an external Basic mbx program
		/// </summary>
		void RunMbx(string mbxPath);

		/// <summary>
		/// Open workspace file.
		/// </summary>
		void RunWorkspace(string workspacePath);

		/// <summary>
		/// Runs a Basic language command
		/// </summary>
		void RunCommand(string command);
	}

}

namespace TeltaTro.Browser
{
	/// <summary>
	/// Summary description for ITask.
	/// </summary>
	internal interface ITask
	{
		/// <summary>
		/// Runs the task; Cancel asks it to stop.
		/// </summary>
		void Execute();

		void Cancel();
	}
}

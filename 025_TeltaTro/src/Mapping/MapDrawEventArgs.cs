namespace TeltaTro.Mapping
{
	using System;

	/// <summary>
	/// Event arguments passed to registered MapDraw event handlers.
	/// </summary>
	public class MapDrawEventArgs : EventArgs
	{
		private DrawStatus _status;

		/// <summary>
		/// Created only within the assembly; the status is fixed once constructed.
		/// </summary>
		internal MapDrawEventArgs(DrawStatus status)
		{
			_status = status;
		}

		/// <summary>
		/// Gets the current draw status.
		/// </summary>
		public DrawStatus Status
		{
			get { return _status; }
		}
	};
}

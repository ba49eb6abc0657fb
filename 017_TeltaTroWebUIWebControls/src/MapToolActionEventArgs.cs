using System;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Contains results from a map tool event.
	/// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")]
	public sealed class MapToolActionEventArgs : EventArgs
	{
		/// <summary>
		/// Fixed at construction; there is no setter.
		/// </summary>
		private bool _complete;

        /// <summary>
        /// Gets a Boolean value indicating whether the map tool has completed the requested operation.
        /// </summary>
        /// <value></value>
		public bool Complete
		{
			get { return _complete; }
		}

		/// <summary>
		/// The constructor is internal, so only this assembly can raise tool results.
		/// </summary>
		internal MapToolActionEventArgs(bool b)
		{
			_complete = b;
		}
	}
}

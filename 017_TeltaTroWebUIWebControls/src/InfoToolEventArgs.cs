using System;
using TeltaTro.Data;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Contains results from an InfoTool event.
	/// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")]
	public sealed class InfoToolEventArgs : EventArgs
	{
		/// <summary>
		/// The collection is stored as passed; it may be null, and no copy is made.
		/// </summary>
		MultiResultSetFeatureCollection _features;
	
        /// <summary>
        /// Gets the results from an InfoTool event.
        /// </summary>
        /// <value></value>
		public MultiResultSetFeatureCollection Features
		{
			get { return _features; }
		}

		/// <summary>
		/// The constructor is internal, so only this assembly creates these arguments.
		/// </summary>
		internal InfoToolEventArgs(MultiResultSetFeatureCollection collection)
		{
			_features = collection;
		}
    }
}

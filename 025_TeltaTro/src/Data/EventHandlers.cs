using System;

namespace TeltaTro.Data
{
	/// <summary>
	/// Handles a change of an attribute value.
	/// </summary>
	public delegate void AttributeChangedEventHandler(object sender, AttributeChangedEventArgs e);

	/// <summary>
	/// Handles a request to close.
	/// </summary>
	public delegate void CloseRequestedEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Handles notification that something was closed.
	/// </summary>
	public delegate void ClosedEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Handles notification that something is closing.
	/// </summary>
	public delegate void ClosingEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Handles a failed connection.
	/// </summary>
	public delegate void ConnectionFailedEventHandler(object sender, ConnectionFailedEventArgs e);

	/// <summary>
	/// Handles a lost connection.
	/// </summary>
	public delegate void ConnectionLostEventHandler(object sender, ConnectionLostEventArgs e);

	/// <summary>
	/// Handles a change of data.
	/// </summary>
	public delegate void DataChangedEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Handles a change of a feature.
	/// </summary>
	public delegate void FeatureChangedEventHandler(object sender, FeatureChangedEventArgs e);
}

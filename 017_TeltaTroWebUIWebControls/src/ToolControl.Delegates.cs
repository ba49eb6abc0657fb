using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TeltaTro.Data;
using System.Web;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Map tool call back delegate definition.
	/// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")]
	public delegate void MapToolActionEventHandler(object sender, MapToolActionEventArgs e);
    /// <summary>
    /// Map tool call back delegate definition.
    /// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")]
    public delegate void InfoRetrievedEventHandler(object sender, InfoToolEventArgs e);
	/// <summary>
	/// Map tool call back delegate definition.
	/// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")]
	public delegate void DistanceComputedEventHandler(object sender, DistanceToolEventArgs e);
}

using System;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Export formats supported for TeltaTro MapControl images.
	/// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")]
	public enum WebExportFormat
	{
		/// <summary>
		/// Uncompressed Windows Bitmap format.
		/// </summary>
		Bmp = 2,
		/// <summary>
		/// Graphics Interchange Format.  This format supports a maximum of 256 colors.
		/// </summary>
		Gif = 4,
		/// <summary>
		/// Joint Photographic Experts Group image format.
		/// </summary>
		Jpeg = 5,
	}
}

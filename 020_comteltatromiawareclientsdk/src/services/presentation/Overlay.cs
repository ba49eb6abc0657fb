using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Identifies the type of overaly
	/// </summary>
	public interface Overlay
	{
		/// <summary>
		/// Gets/Sets the style for the overaly 
		/// </summary>
		Style Style
		{
			get;set;
		}

		/// <summary>
		/// Gets/Sets the  z order of the overlay
		/// </summary>
		int Zorder
		{
			// Overlays are drawn in order of this value relative to one another.
			get;set;
		}

		/// <summary>
		/// Gets the XLS overlay equivalent of the Overlay object 
		/// for XLS construction
		/// </summary>
		/// <returns>OverlayType. The OverlayType object</returns>
		OverlayType toOverlayType();
	}
}

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Defines the basic visual properties of an Adornment object.
	/// </summary>
	public interface IAdornment
	{
		/// <summary>
		/// Gets/sets a name uniquely identifying this adornment object in the Map.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets/sets a user-definable name that identifies this adornment.
		/// </summary>
		string Alias { get; set; }

		/// <summary>
		/// Returns the map that owns this adornment.
		/// </summary>
		Map Map {get;}
	
		/// <summary>
		/// Gets/sets the location of the adornment as a point in device-context window coordinates.
		/// </summary>
		System.Drawing.Point Location {get; set;}
	
		/// <summary>
		/// Gets/sets the Size of this object.
		/// </summary>
		System.Drawing.Size Size {get; set;}

		/// <summary>
		/// Draws the adornment into the provided Graphics paint surface at the provided base-location Point.
		/// </summary>
		/// <param name="graphics">Graphics paint surface.</param>
		/// <param name="updateArea">Rectangular area to update.</param>
		/// <param name="drawPnt">Base location Point.</param>
		/// <remarks>This method is called by TeltaTro when the adornment needs to be drawn or redrawn, or can be called
		/// by an application directly in a client Paint event.</remarks>
		void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle updateArea, System.Drawing.Point drawPnt);

		/// <summary>
		/// <para>Defines a delegate that can be called when the adornment's
		/// Map's View has changed.</para>
		/// </summary>
		event ViewChangedEventHandler ViewChangedEvent;
	}

	/// <summary>Defines the IAdornmentController.</summary>
	/// <remarks>Supports the IAdornmentController interface when implementing
	/// non-ocx Client containers for the TeltaTro MapControl.</remarks>
	public interface IAdornmentController
	{
		/// <summary>Gets/sets the value of the Adornment type.</summary>
		IAdornment Adornment{get; set;}
	}
}

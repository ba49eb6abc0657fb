using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
	/// <summary>
	/// Container for Raster API options.
	/// </summary>
	/// <remarks> The default constructor sets the following defaults. (@link RasterCreationOptions, @link RasterFinalizationOptions,
	/// @link FieldBandFilter, @link ClipExtent)
	/// </remarks>
	public class RasterApiOptions
	{
		/// <summary>
		/// Gets or sets @link RasterCreationOptions
		/// </summary>
		public RasterCreationOptions CreationOptions { get; set; }
		/// <summary>
		/// Gets or sets @link RasterFinalizationOptions.
		/// </summary>
		public RasterFinalizationOptions FinalizationOptions { get; set; }
		/// <summary>
		/// Gets or sets @link FieldBandFilter.
		/// </summary>
		public FieldBandFilter FieldBandFilter { get; set; }
		/// <summary>
		/// Gets or sets @link ClipExtent.
		/// </summary>
		public RasterClipExtent ClipExtent { get; set; }
		/// <summary>
		/// Constructor.
		/// </summary>
		public RasterApiOptions()
		{
			// Every sub-option starts as a fresh, not-yet-valid object, so GetMarshalData can call
			// into each one without a null check.
			CreationOptions = new RasterCreationOptions();
			FinalizationOptions = new RasterFinalizationOptions();
			FieldBandFilter = new FieldBandFilter();
			ClipExtent = new RasterClipExtent();
		}
		/// <summary>
		/// Constructor - Initializes all values
		/// </summary>
		/// <param name="creationOptions">@link RasterCreationOptions</param>
		/// <param name="finalizationOptions">@link RasterFinalizationOptions</param>
		/// <param name="fieldBandFilter">@link FieldBandFilter</param>
		/// <param name="clipExtent">@link ClipExtent</param>
		public RasterApiOptions(RasterCreationOptions creationOptions, RasterFinalizationOptions finalizationOptions, FieldBandFilter fieldBandFilter, RasterClipExtent clipExtent)
		{
			// Null arguments are swapped for default objects, so the properties are never null
			// after construction and marshaling cannot fail on them.
			CreationOptions = (creationOptions != null) ? creationOptions : new RasterCreationOptions();
			FinalizationOptions = (finalizationOptions != null) ? finalizationOptions: new RasterFinalizationOptions();
			// The inner assignment to FieldBandFilter is repeated by the outer one; the result is
			// the same default object.
			FieldBandFilter = (fieldBandFilter != null) ? fieldBandFilter : FieldBandFilter = new FieldBandFilter();
			ClipExtent = (clipExtent != null) ? clipExtent : ClipExtent = new RasterClipExtent();
		}
		/// <summary>
		/// Deinternization
		/// </summary>
		internal RasterApiOptionsInternal GetMarshalData()
		{
            // The properties have public setters, so a caller who set one to null after
            // construction will get a NullReferenceException here.
            var marshalObject = new RasterApiOptionsInternal();
            marshalObject.creationOptions = CreationOptions.GetMarshalData();
			marshalObject.finalizationOptions = FinalizationOptions.GetMarshalData();
			marshalObject.fieldBandFilter = FieldBandFilter.GetMarshalData();
			marshalObject.clipExtent = ClipExtent.GetMarshalData();
			return marshalObject;
		}
	}
}

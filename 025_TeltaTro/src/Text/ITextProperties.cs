namespace TeltaTro.Text
{
	/// <summary>
	/// Defines the interface for creating label text object.
	/// </summary>
	public interface ITextProperties
	{
		/// <summary>
		/// Gets/sets the caption of the text.
		/// </summary>
		string Caption{get;set; }

		/// <summary>
		/// Gets properties controlling the automatic base size of the text.
		/// </summary>
		IBaseSize BaseSize {get;}

		/// <summary>
		/// Gets the layout of the text.
		/// </summary>
		ILayout Layout {get;}

		/// <summary>
		/// Gets the properties of the callout line.
		/// </summary>
		ICalloutLine CalloutLine {get;}
	}
}

namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	///     Defines the basic parameters of all thematics.  Thematics can be divided
	///     into two broad categories, 1) Style modifier thematics, which apply styles
	///     over an entire layer, and 2) Layer building themes, which create layers
	///     from the contents of a table - based on type of feature.
	/// </summary>
	public interface ITheme
	{
		///<summary>
		/// Gets or sets a double value that represents the null value.
		///</summary>
		double NumericNull {get; set; }

		/// <summary>
		/// When true, NumericNull is treated as the null value.
		/// </summary>
		bool HasNumericNull { get; set; }

		/// <summary>Gets the source table providing data to the thematic.</summary>
		TeltaTro.Data.Table Table{get;}

		///<summary>
		/// A user-definable name that identifies this theme.
		///</summary>
		string Alias {get;}

        /// <summary>
		/// Indicates that all events from this theme will be suppressed when ThemeChanged events 
		/// are being generated from within a group that will fire an equivalent event on the 
		/// group itself.
        /// </summary>
        bool SuppressThemeChangedEvents { get; set; }

		/// <summary>
		/// Defines a delegate that is called when certain characteristics of the theme are changed.
		/// </summary>
		event ThemeChangedEventHandler ThemeChanged;
		///<summary>
		/// Fires when the Table property is being removed from the collection.  This allows themes that use a table to
		/// perform actions to clean themselves up when the table is removed.
		///</summary>
		event ThemeRemovedEventHandler Removed;

		/// <summary>Creates a clone of the theme.</summary>
		/// <returns>A new theme that is cloned from the original theme.</returns>
		object Clone();

		/// <summary>
		/// Copies the settings of the given theme onto this theme.
		/// </summary>
		void Apply(TeltaTro.Mapping.Thematics.ITheme theme);
	}
}

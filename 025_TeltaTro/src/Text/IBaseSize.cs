namespace TeltaTro.Text
{
	/// <summary>
	/// Establishes a method of sizing text based on the multiple of a pre-determined
	/// base size.
	/// </summary>
	public interface IBaseSize
	{
		/// <summary>
		/// Gets/sets a value to define whether the Text should be calculated using the scale property.
		/// </summary>
		bool UseScale {get;set;}

		/// <summary>
		/// Gets/sets the scale value to use to calculate text sizes, as defined in IBaseSize.
		/// </summary>
		double Scale{get;set;}
	}
}

namespace TeltaTro.Text
{
	/// <summary>Defines an object that determines the physical presentation of the text being displayed.</summary>
	public interface ILayout
	{
		/// <summary>Gets/sets the offset of text to its reference point.</summary>
		int Offset{get;set;}

		/// <summary>Gets/sets the orientation of the text with respect to its computed reference position.</summary>
		TeltaTro.Text.Alignment Alignment{get;set;}

		/// <summary>Gets/sets whether the text is draged relative to the road.</summary>
		bool UseRelativeOrientation{get;set;}

		/// <summary>Gets/sets the angle of the text from is computed reference position rotating clockwise along the x-axis.</summary>
		double Angle{get;set;}

		/// <summary>Gets/sets the text's relative orientation.</summary>
		RelativeOrientation RelativeOrientation{get;set;}

		/// <summary>Gets the multiline text properties.</summary>
		IMultiLineLayout MultiLine{get;}
	}
}

namespace TeltaTro.Text
{
	/// <summary>Represents a type of label text justification.</summary>
	public enum Justification
	{
		/// <summary>Label text is left justified.</summary>
		Left = 0,
		
		/// <summary>Label text is center justified.</summary>
		Center = 1,
		
		/// <summary>Label text is right justified.</summary>
		Right = 2,

		/// <summary>Label text is spread to both ends of the line (the engine's full justification).</summary>
		EndPoints = 3
	}
}

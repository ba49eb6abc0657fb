namespace TeltaTro.Styles
{
	/// <summary>
	/// Defines which parts of a style are applied.
	/// </summary>
	public interface IApplyStyle
	{
		/// <summary>
		/// Marks every part of the style to be applied.
		/// </summary>
		void SetApplyAll();

		void SetApplyNone();

		/// <summary>
		/// True when every part is applied.
		/// </summary>
		bool IsApplyAll {get;}

		bool IsApplyNone {get;}
	}
}

namespace TeltaTro.WindowWrapper
{
	using System;
	using System.Drawing;

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/WindowWrapper/IWindowCallbackWrapper.cs
	public interface IWindowCallbackWrapper
	{
		/// <summary>
		/// Two overloads erase either a rectangle or a region; both return a bool result.
		/// </summary>
		bool EraseBackground(Graphics Graphic, Int32 x, Int32 y, Int32 w, Int32 h);
		/// <summary>
		/// Returns a region for the copy, and OnEndBlt must follow it.
		/// </summary>
		Region OnBeginBlt(Graphics Graphic);
		void OnEndBlt(Graphics Graphic);
		bool EraseBackground(Graphics Graphic, Region Region);
	}
#endif
}

using System;

namespace TeltaTro.Layout
{

	/// <summary>
	/// Event data for a scroll of the layout window.
	/// </summary>
	public sealed class LayoutScrolledEventArgs : EventArgs
	{
		/// <summary>
		/// Set only by the constructor, so a handler sees the same displacement for the whole life
		/// of the event.
		/// </summary>
		private int _xDisplacement;
		private int _yDisplacement;
		/// <summary>
		/// initializes a new instance of the TeltaTro.Layout.LayoutScrolledEventArgs class
		/// </summary>
		/// <param name="xDisplacement">new horozontal position of the scroll</param>
		/// <param name="yDisplacement">new vertical position of the scroll</param>
		public LayoutScrolledEventArgs(int xDisplacement, int yDisplacement)
		{
			// Values are stored as given; negative, zero or out-of-range displacements are not
			// checked or clamped.
			_xDisplacement = xDisplacement;
			_yDisplacement = yDisplacement;
		}

		/// <summary>
		/// Gets the horizontal displacement of the scroll position
		/// </summary>
		public int xDisplacement
		{
			get { return _xDisplacement; }
		}

		/// <summary>
		/// gets the vertical displacement of the scroll position
		/// </summary>
		public int yDisplacement
		{
			get { return _yDisplacement; }
		}
	}

	/// <summary>
	/// Event data for a change of the rulers' visibility in the layout window.
	/// </summary>
	
	public sealed class LayoutRulerVisibilityChangedEventArgs : EventArgs
	{
		/// <summary>
		/// True means the rulers are to be shown, false hidden; fixed at construction.
		/// </summary>
		private bool _bShowRulers;
		/// <summary>
		/// Instanciate an object of LayoutRulerVisiblityChangedEventArgs class
		/// </summary>
		/// <param name="bShowRulers">true to show rulers and false for hide rulers</param>
		public LayoutRulerVisibilityChangedEventArgs(bool bShowRulers)
		{
			_bShowRulers = bShowRulers;
		}

		/// <summary>
		/// Tells whether the rulers are to be shown or hidden in the layout window
		/// </summary>
		public bool ShowRulers
		{
            get { return _bShowRulers; }
		}
	}

	/// <summary>
    /// This event is fired when Layer / Frame is added / removed / modified / moved / or changed on Layout 
	/// </summary>
	public sealed class LayoutContentsChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Carries no data, so a handler must query the layout itself to find what changed.
		/// </summary>
		public LayoutContentsChangedEventArgs()
		{
		}
	}
}

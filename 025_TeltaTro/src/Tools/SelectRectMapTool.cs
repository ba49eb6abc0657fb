using System;
using TeltaTro.WindowWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.ToolsWrapper;

namespace TeltaTro.Tools
{
	/// <summary>
	///	This map <see cref="TeltaTro.Tools.MapTool"/> selects by rectangle.
	/// </summary>
	public class SelectRectMapTool : SelectMapTool											   
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		public SelectRectMapTool
			(
			bool alterobject, 
			TeltaTro.Mapping.FeatureViewer featureViewer, 
			int hwnd, 
			MapTools maptools,
			IMouseToolProperties iMouseToolProperties,
			IMapToolProperties iMapToolProperties,
			ISelectMapToolProperties iSelectMapToolProperties)
			: base(featureViewer, iMouseToolProperties, iMapToolProperties, iSelectMapToolProperties)
		{
			// alterobject is passed through unchanged to the native rectangle tool; its meaning is
			// defined there.
			Init
				(
				alterobject,
				featureViewer.mObjWin,
				featureViewer.Window,
				hwnd,
				maptools.SelectToolStatus._mtoolstatus,
				MapToolData,
				SelectMapToolData
				);
		}

        /// <summary>
        /// Provides the high-level mechanism for causing an action in response to
        /// a mouse up event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="mea">The MouseEventArgs.</param>
        /// <remarks>
        /// SelectRectMapTool overrides this method as there is an element of graphics processing
        /// involved in the Select activites.
        /// </remarks>
		public override void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs mea)
		{
			// For the rectangle tool the selection work follows mouse up, so the wait cursor wraps
			// that call; an exception leaves the wait cursor set.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			base.OnMouseUp(sender,mea);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void Init
			(			
			Boolean			alterobject,
			mOBJWINCLASSREC	mObjWin,
			mWindow			window,
			int				hwnd,
			mToolStatus		mtoolstatus,
			IToolData				iToolData, 
			ISelectToolData			iSelectToolData
			)
		{
			// Unlike the point tool, the rectangle tool is created with the alterobject flag
			// before the window arguments.
			_toolswrapper				=	mMITool.CreateSelectRectTool
				(  
					iToolData, 
					iSelectToolData,
					alterobject, 
					mObjWin,
					window,
					hwnd,
					mtoolstatus
					);
		}
	}
}

using TeltaTro.WindowWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.ToolsWrapper;

namespace TeltaTro.Tools
{
	/// <summary>
	///	This map <see cref="TeltaTro.Tools.MapTool"/> selects by point.
	/// </summary>
	public class SelectPointMapTool : SelectMapTool											   
	{

		/// <summary>
		/// Class constructor.
		/// </summary>
		public SelectPointMapTool
			(
			TeltaTro.Mapping.FeatureViewer featureViewer, 
			int hwnd, 
			MapTools maptools,
			IMouseToolProperties iMouseToolProperties,
			IMapToolProperties iMapToolProperties,
			ISelectMapToolProperties iSelectMapToolProperties)
			: base(featureViewer, iMouseToolProperties, iMapToolProperties, iSelectMapToolProperties)
		{
			// The native tool is created after the base constructor, so MapToolData and
			// SelectMapToolData are already built when passed to the engine.
			Init
				(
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
        /// a mouse down event, showing a wait cursor while it is processed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="mea">The MouseEventArgs.</param>
        /// <remarks>
        /// SelectPointMapTool overrides this method as there is an element of graphics processing
        /// involved in the Select activites.
        /// </remarks>
		public override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs mea)
		{
			// The wait cursor covers the selection done in the base handler; if it throws, the
			// cursor is not reset to Default here.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			base.OnMouseDown(sender,mea);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void Init
			(			
			mOBJWINCLASSREC	mObjWin,
			mWindow			window,
			int				hwnd,
			mToolStatus		mtoolstatus,
			IToolData				iToolData, 
			ISelectToolData			iSelectToolData
			)
		{
			// The created native tool is kept in _toolswrapper, and the data objects passed in are
			// the ones it reads settings from.
			_toolswrapper				=	mMITool.CreateSelectPointTool
				(  
					iToolData, 
					iSelectToolData,
					mObjWin,
					window,
					hwnd,
					mtoolstatus 
					);
		}
	}
}

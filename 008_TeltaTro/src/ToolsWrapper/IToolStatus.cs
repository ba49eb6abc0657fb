/*
 * Receives a tool's events, most of them carrying a position as an AllType, plus cursor-position,
 * node-update and node-snapping reports.
 */
namespace TeltaTro.ToolsWrapper
{
	using TeltaTro.AllTypeWrapper;
	using TeltaTro.SelectionWrapper;
	using TeltaTro.Geometry;

	/// <summary>
	/// Summary description for mIToolStatus.
	/// </summary>
	internal interface IToolStatus
	{
		bool Start(AllType pAllType);
		bool InProgress(AllType pAllType);
		/// <summary>
		/// The three Finish overloads take a key list set with a selection type, an operation mode,
		/// or a position.
		/// </summary>
		bool Finish(mKeyListSet pmKeyListSet, SelectionType mSelType);
		bool Finish(mOperationMode Mode);
		bool Finish(AllType pAllType);
		bool Complete(AllType pAllType);
		void Cancel(AllType pAllType);
		/// <summary>
		/// The client point is passed by ref, together with the Shift and Ctrl key states.
		/// </summary>
		void CurrentPosition(AllType pAllType, ref LPoint pPntClient, bool bShift, bool bCtrl);
		void SelectedNodeUpdated();
		void SnappedToNodeStart(AllType alltypeLogicalPosition, ref TeltaTro.Geometry.LPoint lpntClient, bool bShift, bool bCtrl);
		void SnappedToNodeComplete(AllType alltypeLogicalPosition, ref TeltaTro.Geometry.LPoint lpntClient, bool bShift, bool bCtrl);
	}
}

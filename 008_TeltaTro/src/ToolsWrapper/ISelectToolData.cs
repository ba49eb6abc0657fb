/*
 * Supplies a select tool with layer filters for selecting and editing, the current selection, and
 * edit and duplicate-node modes.
 */
namespace TeltaTro.ToolsWrapper
{
	using TeltaTro.SelectionWrapper;
	using TeltaTro.GeoObjectDocWrapper;

	/// <summary>
	/// Summary description for mISelectToolData.
	/// </summary>
	internal interface ISelectToolData
	{
		IViewLayerFilter GetVLFilterSelect ();
		IViewLayerFilter GetVLFilterEdit ();
		mRSTableSet GetSelection ();
		bool GetDynamicSelectionMode ();
		eEditMode GetEditMode ();
		bool GetLabelsAreEditable ();
		eDuplicateNodes GetMoveDuplicateNodesMode ();
		eDuplicateNodes GetDeleteDuplicateNodesMode ();
		/// <summary>
		/// The four setters pass node state back from the tool, while the getters only read
		/// settings.
		/// </summary>
		void SetIsDeletedNode(bool bIsDeletedNode);
		void SetIsDeselectedAllNodes(bool bIsDeselectedAllNodes);
		void SetIsSelectedNode(bool bIsSelectedNode);
		void SetSelectedNode(double x, double y);
	}
}

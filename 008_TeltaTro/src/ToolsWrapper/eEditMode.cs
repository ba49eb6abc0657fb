// Created by COMtoDotNet v3.1
namespace TeltaTro.ToolsWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ToolsWrapper/mToolManager_Automatic_layout_only.cs
	public enum eEditMode
	{
		/// <summary>
		/// Values are powers of two, though 3 would name no member.
		/// </summary>
		EditAddNode = 4,
		EditNodes = 2,
		EditObject = 1,
		EditNone = 0
	}
#endif
}

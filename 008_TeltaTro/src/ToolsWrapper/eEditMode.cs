// Created by COMtoDotNet v3.1
namespace TeltaTro.ToolsWrapper
{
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
}

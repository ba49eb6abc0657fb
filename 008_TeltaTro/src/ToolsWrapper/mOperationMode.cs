// Created by COMtoDotNet v3.1
namespace TeltaTro.ToolsWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ToolsWrapper/mToolManager_Automatic_layout_only.cs
	internal enum mOperationMode
	{
		/// <summary>
		/// Node operations are 4 to 6 and whole-feature operations are 0 to 3.
		/// </summary>
		NodeDelete = 6,
		NodeAdd = 5,
		NodeMove = 4,
		FeatureDelete = 3,
		FeatureRotate = 2,
		FeatureResize = 1,
		FeatureMove = 0
	}
#endif
}

using System;
using System.Security.Policy;
using System.Web;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.StylesWrapper;
using TeltaTro.ApplicationWrapper;


namespace TeltaTro.ToolsWrapper
{
	internal partial class mMIAddTextTool : mMITool
	{
#if DUPLICATE_COPY // repeat of the member kept in mMIAddTextTool.cs:17
		/// <summary>
		/// Private constructor, so instances can only be made from within this class.
		/// </summary>
		private unsafe mMIAddTextTool(mMIApp pmApp, MITool* pInternal) : base(pmApp, pInternal)
		{
		}
#endif

		public new void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}

	}
}

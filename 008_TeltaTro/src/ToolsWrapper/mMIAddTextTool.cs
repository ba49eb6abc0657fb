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
	internal class mMIAddTextTool : mMITool
	{
		/// <summary>
		/// Private constructor, so instances can only be made from within this class.
		/// </summary>
		private unsafe mMIAddTextTool(mMIApp pmApp, MITool* pInternal) : base(pmApp, pInternal)
		{
		}

		public new void __dtor()
		{
			System.GC.SuppressFinalize(this);
			Finalize();
		}

	}
}

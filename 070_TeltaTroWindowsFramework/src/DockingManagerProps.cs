/*
 * Declares the menu display styles and the framework's own docking positions, which convert to and
 * from Syncfusion's docking style through DockingStyleConverter.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace TeltaTro.Windows.Framework {
	public enum DisplayStyle {
		Default,
		OfficeXP,
		Office2003
	}

	[TypeConverter(typeof(DockingStyleConverter))]
	public enum DockingStyle {		
			Left = 0,
			Right = 1,
			Top	= 2,
			Bottom = 3,
			Tabbed = 4
	}
}

/*
 * One button pad's captions, names, tab details, width, visibility, id and button definitions,
 * held in a sequential struct packed to one-byte alignment.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace TeltaTro.MelsaNex
{	
	/// <summary>
	/// Button pad param structure
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct ButtonPadParam
	{
		public string caption;
		public string name;
		public string tabcaption;
		public string tabname;
		public double width;
		public bool bShow;
		public int id;
		public List<ButtonDefinition> buttonDef;
	}
}

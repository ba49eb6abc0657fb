using System;
using System.Drawing;
using System.Collections;
using TeltaTro.Mapping;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Base class for stock Web tools.
	/// </summary>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public abstract class MapTool
	{
		/// <summary>
		/// Gets or sets the name of the tool.
		/// </summary>
		public abstract string Name {get; set;}

		/// <summary>
		/// Gets or sets the ClientStartMethod for the tool.
		/// Must match a client-side method on the page.
		/// </summary>
		public abstract string ClientStartMethod {get; set;}

		/// <summary>
		/// Gets or sets the ClientStopMethod for the tool.
		/// Must match a client-side method on the page.
		/// </summary>
		public abstract string ClientStopMethod {get; set;}

		/// <summary>
		/// Gets or sets the ClientCodeSource for the tool.
		/// Must contain valid client-side method for the page.
		/// <remarks>(Not implemented)</remarks>
		/// </summary>
		public abstract string ClientCodeSource {get; set;}

		/// <summary>
		/// Gets or sets the URL for the tool cursor.
		/// </summary>
		public abstract string CursorUrl {get; set;}

		/// <summary>
		/// Executes the tool.
		/// </summary>
		/// <param name="selLayers">Selected map layers on map tool execution.</param>
		/// <param name="map">TeltaTro.Mapping. which the map tool is executed on.</param>
		/// <param name="dataString">Data string containing map tile coordinates.</param>
		public abstract void Execute(string dataString, ArrayList selLayers, Map map);

		/// <summary>
		/// Utitlity: extracts point(s) from a data string.
		/// </summary>
		public virtual Point[] ExtractPoints(string dataString)
		{
			// Expected format is "count,x y,x y,...". Example: "2,10 20,30 40" gives (10,20) and
			// (30,40). A null string returns null.
			if(dataString!=null)
			{
				char[] separator = {','};
				string[] arrStr = dataString.Split(separator);

				if(arrStr!=null)
				{
					// A non-numeric or empty first field makes Convert throw FormatException.
					int count = Convert.ToInt32(arrStr[0]);
					// The count must be from 0 up to the number of fields that follow. Extra
					// fields are ignored, and a count of 0 gives an empty array.
					if(count < 0 || count > arrStr.Length - 1)
						throw new ArgumentOutOfRangeException("dataString");
					Point[] arrPts = new Point[count];
					char[] spl = {' '};
					for(int i=0; i<count; i++)
					{
						// X and Y are separated by a single space. Tokens past the second are
						// ignored.
						string[] coord = arrStr[i+1].Split(spl);
						if(coord.Length < 2)
							throw new ArgumentException("dataString");
						arrPts[i].X = Convert.ToInt32(coord[0]);
						arrPts[i].Y = Convert.ToInt32(coord[1]);
					}
					return arrPts;
				}
			}
			return null;
		}
		
	} //class

}

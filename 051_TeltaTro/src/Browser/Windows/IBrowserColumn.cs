using System;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// This is a browser grid column that we can apply to grids or any other table organized objects.
	/// </summary>
	public interface IBrowserColumn
	{
		#region Properties

        /// <summary>
        /// Column Index
        /// </summary>
		/// <value>The column index.</value>
		int Index{get;}

        /// <summary>
        /// Column Width
        /// </summary>
		/// <value>The column width.</value>
		int Width{get;}

        /// <summary>
        /// Column hidden status
        /// </summary>
		/// <value>Hidden status of the column</value>
		bool Hidden{get;}

		#endregion Properties
	}
}

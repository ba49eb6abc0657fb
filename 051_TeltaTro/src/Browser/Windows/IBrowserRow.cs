using System;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Interface for a browser row
	/// </summary>
	/// <remarks>The row may be either real or phantom (aka blank)</remarks>
	public interface IBrowserRow
	{
		/// <summary>
		/// Gets a row index
		/// </summary>
		Int32 Index {get;}

		/// <summary>
		/// Gets the row height
		/// </summary>
		/// <value>Height in pixel</value>
		Int32 Height {get;}

		/// <summary>
		/// Gets a boolean whether the row hidden
		/// </summary>
		/// <value>Hidden or visible</value>
		Boolean Hidden {get;}
	}
}

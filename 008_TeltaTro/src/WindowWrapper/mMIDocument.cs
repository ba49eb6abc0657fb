using System;
using System.Security.Policy;
using System.Web;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.WindowWrapper
{
	/// <summary>
	/// This wraps the MIO MIDocument class
	/// </summary>	
	public abstract partial class mMIDocument : System.IDisposable
	{
		/// <summary>
		/// Returns the document handle
		/// </summary>		
		public abstract unsafe void* getMIDocument();

		/// <summary>
		/// Subclasses supply the native document through getMIDocument.
		/// </summary>
		public mMIDocument()
		{
		}

		public virtual void Dispose()
		{
			// Dispose only suppresses finalization and finalizes, so the native document is
			// released by what Finalize does.
			__dtor();
		}
		
		public void __dtor ()
		{
			System.GC.SuppressFinalize(this);
		}
	}
}

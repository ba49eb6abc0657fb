using System;
using System.Security.Policy;
using System.Web;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.Engine;

namespace TeltaTro.GeoObjectDocWrapper
{
	/// <summary>
	/// This class wraps the TeltaTro ViewLayer and
	/// exposes its functions in managed code.
	/// </summary>
	public partial class mViewLayer : System.IDisposable
	{
		private protected unsafe ViewLayerCallbackPassThrough* m_pViewLayerCallback;
		private unsafe ViewLayer* m_pVL;

		/// <summary>
		/// This constructor creates an unmanaged ViewLayer object
		/// which is connected to an instance of a IViewLayerCallback implementing
		/// object. The lifetime of the ViewLayer is managed by the delete operator
		/// and must therefore be disposed in order to prevent memory leaks.
		/// The ViewLayer tables data will be accessible from the mIViewLayerCallback
		/// implementing object.
		/// </summary>
        /// <seealso cref="IViewLayerCallback"></seealso>		
		public unsafe mViewLayer(IViewLayerCallback pIVLCB)
		{
			// A null callback leaves both pointers null and allocates nothing.
			m_pViewLayerCallback=null;
			m_pVL=null;
			if ((pIVLCB!=null)){
				ViewLayerCallbackPassThrough* pPassThroughViewLayerCallback;
				pPassThroughViewLayerCallback = (ViewLayerCallbackPassThrough*)Module.@new(8u);
				bool newStatementSuccessful=false;
				try {
				if ((pPassThroughViewLayerCallback!=null))
				{
					pPassThroughViewLayerCallback = Module.cloWrapperViewLayerCallbackPassThroughFromIViewLayerCallback(((ViewLayerCallbackPassThrough*)(pPassThroughViewLayerCallback)), pIVLCB);
					newStatementSuccessful=true;
				}
				else{
					pPassThroughViewLayerCallback=null;
					newStatementSuccessful=true;
				}
				}finally{
					if (!newStatementSuccessful)
					{
						Module.delete(((void*)(pPassThroughViewLayerCallback)));
					}
				}
				m_pViewLayerCallback = pPassThroughViewLayerCallback;
				// A failed allocation is reported as an OutOfMemoryException with a localized
				// message, rather than leaving a null callback.
				if (m_pViewLayerCallback == null) throw new System.OutOfMemoryException(Engine.CoreEngineException.GetIxbemexResource("IxbemexExceptions", "ERRSTR_OUT_OF_MEMORY"));
			}
		}
		/// <summary>
		/// Stores pVL as is, with no callback pass-through.
		/// </summary>
		public unsafe mViewLayer(ViewLayer* pVL)
		{
			m_pViewLayerCallback=null;
			m_pVL=pVL;
		}
		public unsafe mViewLayer()
		{
			m_pViewLayerCallback=null;
			m_pVL=null;
		}

		public virtual void Dispose()
		{	
			__dtor();
			// Keeps this reachable until __dtor has returned.
			System.GC.KeepAlive(this);
		}

		public virtual unsafe nint GetUnManagedViewLayerInternal()
		{
			// Returns zero when no view layer pointer is set.
			return new System.IntPtr(((void*)(m_pVL)));
		}
		
		private protected unsafe void SetUnManagedViewLayerInternal(ViewLayer* pVL)
		{
			m_pVL = pVL;
		}
		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
	}
} // namespace TeltaTro.GeoObjectDocWrapper

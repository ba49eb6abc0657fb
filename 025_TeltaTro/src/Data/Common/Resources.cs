using System.Reflection;
using TeltaTro.Engine;

namespace TeltaTro.Data.Common
{
	/// <summary>
	///	Internal class to retrieve localized strings.
	/// </summary>
	class Resources
	{
		/// <summary>
		/// Created lazily on first use, without locking.
		/// </summary>
		internal static TeltaTro.Engine.Resources ResourceManager
		{
			get 
            {
                if( _resources == null )
				    _resources = new TeltaTro.Engine.Resources( Assembly.GetExecutingAssembly(), "TeltaTro.Data.Common" );
			    return _resources;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:TeltaTro.Data.Common.Resources"/> class.
        /// </summary>
        public Resources() 
        {
        }

		static TeltaTro.Engine.Resources _resources;
	}
}

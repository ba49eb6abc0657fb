using System.Runtime.InteropServices;

using TeltaTro.AllTypeWrapper;
using TeltaTro.ExprPacketWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.StylesWrapper;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mGeoObjectPointWrapper.cs
	/// <summary>
	/// Summary description for IFeatureStyleModifierWrapper.
	/// </summary>
	internal		interface 		IFeatureStyleModifierWrapper
	{
		#region Accessors

		string							Name
		{
			get;
			set;
		}

		/// <summary>
		/// Marshalled as a one-byte bool.
		/// </summary>
		bool							Enabled
		{
			/* AUTO */ [ return: MarshalAs( UnmanagedType.U1 ) ]
			get;
		}

		/// <summary>
		/// Expression texts whose evaluated values are passed to Modify.
		/// </summary>
		string[]							GetExpressions();

		/// <summary>
		/// BeginDraw and EndDraw bracket the Modify calls made during a draw.
		/// </summary>
		void							BeginDraw();
		void							EndDraw();
		/* AUTO */ [ return: MarshalAs( UnmanagedType.U1 ) ]
		bool							Modify( mAllStyle style, STYLE_TYPE type, AllType[] values);
		/* AUTO */ [ return: MarshalAs( UnmanagedType.U1 ) ]
		bool							Modify( mStyleToolSettingsArray tools, AllType[] values );

		#endregion Accessors
	}
#endif
}

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>Information about how a Layer should be rendered.</summary>
	/// <seealso cref="PresentationMapService.GetLegendGraphic"/>
	/// <seealso cref="PresentationMapService.GetMap"/>
	public class Layer
	{
		#region Member declarations
		/// <summary>
		/// Layer holds only a name and a style, and unlike the other classes here it has no toXLS.
		/// </summary>
		private Style m_Style; 
		private string m_Name;
		#endregion

		/// <summary> Constructs an empty layer.</summary>
		public Layer()
		{
		}

		/// <summary> Constructs a layer with the specified name.</summary>
		/// <param name="name"> The requested layer name</param>
		public Layer(string name)
		{
			// Set through the virtual property, so an override applies.
			Name = name;
		}
		
		/// <summary> The requested layer name</summary>
		public virtual string Name
		{
			get
			{
				return m_Name;
			}

			set
			{
				m_Name = value;
			}
		}

		/// <summary> The style to be applied to the specified layer</summary>
		public virtual Style Style
		{
			get	
			{
				return m_Style;
			}

			set
			{
				m_Style = value;
			}
		}
	}
}

/*
 * Converts each style type to an XmlElement by delegating to one WorkSpacePersistence per
 * instance, which is built with the given id factory when there is one and with its parameterless
 * constructor otherwise.
 */
using System.Xml;
using TeltaTro.Persistence;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Data;

namespace TeltaTro.Data
{	
	/// <summary>
	/// Helper class for converting TeltaTro.Styles to Xml
	/// </summary>
	internal class StylesPublisher
	{
		WorkSpacePersistence saver;
		
		internal StylesPublisher(TeltaTro.Persistence.IDFactory idFactory)
		{
			if (idFactory != null)
			{
				saver = new WorkSpacePersistence(idFactory);
			}
			else
				saver = new WorkSpacePersistence();
		}
	
		internal StylesPublisher()
		{
			this.saver = new WorkSpacePersistence();			
		}

		/// <summary>
		/// Callers write the returned element themselves, as PublishStyle does with WriteTo.
		/// </summary>
		internal XmlElement SaveCompositeStyle(CompositeStyle style)
		{
			return saver.SaveCompositeStyle(style);
		}

		internal XmlElement SavePointStyle(BasePointStyle style)
		{
			return saver.SavePointStyle(style);
		}

		internal XmlElement SaveLineStyle(BaseLineStyle style)
		{
			return saver.SaveLineStyle(style);
		}
		
		internal XmlElement SaveAreaStyle(AreaStyle style)
		{
			return saver.SaveAreaStyle(style);
		}

	}
}

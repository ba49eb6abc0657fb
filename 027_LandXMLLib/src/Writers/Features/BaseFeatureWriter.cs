/*
 * Gives feature writers a shared way to emit a LandXML Feature element with a name attribute and
 * nested Property or Feature children. Write wraps the subclass's InnerWrite output in that
 * element, and only when CheckChildCount allows it.
 */
using System.Xml;

namespace LandXmlLib.Writers.Features
{
	internal abstract class BaseFeatureWriter<T> : IBaseObjectWriter
		where T : class
	{
		private readonly string _featureName;

		protected XmlWriter Writer { get; }
		protected T XmlPoco { get; }

		protected BaseFeatureWriter(XmlWriter writer, string featureName, object xmlPoco)
		{
			Writer = writer;
			_featureName = featureName;
			// The as cast leaves XmlPoco null when the object is not of type T.
			XmlPoco = xmlPoco as T;
		}

		protected void WriteProperty(string name, string value)
		{
			Writer.WriteStartElement("Property");
			Writer.WriteAttributeString("label", name);
			Writer.WriteAttributeString("value", value);
			Writer.WriteEndElement();
		}

		public void Write()
		{
			if (CheckChildCount)
			{
				Writer.WriteStartElement("Feature");
				Writer.WriteAttributeString("name", _featureName);
				this.InnerWrite();
				Writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Subclasses override this to return false and suppress the whole Feature element, so
		/// nothing at all is written.
		/// </summary>
		protected virtual bool CheckChildCount { get { return true; } }

		protected abstract void InnerWrite();

		protected void WriteFeature(string featureName, object obj)
		{
			new LandXmlFeatureWriter(this.Writer, featureName, obj).Write();
		}

		/// <summary>
		/// A null array writes nothing; each element becomes its own Feature through WriteFeature.
		/// </summary>
		protected void WriteFeatures<TObj>(string featureName, TObj[] objs)
		{
			if (objs == null)
				return;

			foreach (var obj in objs)
				this.WriteFeature(featureName, obj);
		}
	}
}

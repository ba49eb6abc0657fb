/*
 * Holds a service description and converts it to and from XML elements in the namespace held by
 * MXP_WFS_NAMESPACE_URI. Parse reads the child elements in the same fixed order that Publish
 * writes them. Optional elements are skipped when absent on read and when null on write, so
 * Publish output can be fed back to Parse.
 */
using System.Xml;

namespace TeltaTro.Wfs.Server
{
	public class Service
	{
		#region Private Members

		private const string MXP_WFS_NAMESPACE_URI = "http://www.teltatro.com/mxp/wfs";
		private string _Name;
		private string _Title;
		private string _OnlineResource;
		private string _Abstract;
		private string _Keywords;
		private string _Fees;
		private string _AccessConstraints;

		#endregion

		public Service(string name, string title, string onlineResource)
		{
			_Name = name;
			_Title = title;
			_OnlineResource = onlineResource;
		}

		#region Public Members

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}

		public string OnlineResource
		{
			get { return _OnlineResource; }
			set { _OnlineResource = value; }
		}

		public string Abstract
		{
			get { return _Abstract; }
			set { _Abstract = value; }
		}

		public string Keywords
		{
			get { return _Keywords; }
			set { _Keywords = value; }
		}

		public string Fees
		{
			get { return _Fees; }
			set { _Fees = value; }
		}

		public string AccessConstraints
		{
			get { return _AccessConstraints; }
			set { _AccessConstraints = value; }
		}


		/// <summary>
		/// Expects the reader at or before a Service start element. Each ReadElementString throws
		/// if the element there is not the one named, so the required children must appear in the
		/// order Name, Title, OnlineResource. MoveToContent before every step skips whitespace and
		/// comments between elements.
		/// </summary>
		public static Service Parse(XmlReader r)
		{
			r.MoveToContent();
			r.ReadStartElement("Service", MXP_WFS_NAMESPACE_URI);

			r.MoveToContent();
			// Name is required
			string name = r.ReadElementString("Name", MXP_WFS_NAMESPACE_URI);

			r.MoveToContent();
			// Title is required
			string title = r.ReadElementString("Title", MXP_WFS_NAMESPACE_URI);

			// Each optional element is tried only at its fixed slot. For example, an Abstract
			// placed after OnlineResource is not picked up here and makes the closing
			// ReadEndElement throw.
			string Abstract = null;
			r.MoveToContent();
			// Abstract is optional
			if (r.IsStartElement("Abstract")) 
				Abstract = r.ReadElementString("Abstract", MXP_WFS_NAMESPACE_URI);

			string keywords = null;
			r.MoveToContent();
			// Keywords is optional
			if (r.IsStartElement("Keywords")) 
				keywords = r.ReadElementString("Keywords", MXP_WFS_NAMESPACE_URI);

			r.MoveToContent();
			// OnlineResource is required
			string onlineResource = r.ReadElementString("OnlineResource", MXP_WFS_NAMESPACE_URI);

			string fees = null;
			r.MoveToContent();
			// Fees is optional
			if (r.IsStartElement("Fees")) 
				fees = r.ReadElementString("Fees", MXP_WFS_NAMESPACE_URI);

			string accessConstraints = null;
			r.MoveToContent();
			// AccessConstraints is optional
			if (r.IsStartElement("AccessConstraints")) 
				accessConstraints = r.ReadElementString("AccessConstraints", MXP_WFS_NAMESPACE_URI);

			r.MoveToContent();
			r.ReadEndElement();

			Service service = new Service(name, title, onlineResource);
			service.Abstract = Abstract;
			service.Keywords = keywords;
			service.Fees = fees;
			service.AccessConstraints = accessConstraints;
			return service;

		}

		/// <summary>
		/// Optional fields that are null are left out, while Name, Title and OnlineResource are
		/// always written, in the same order Parse expects.
		/// </summary>
		public void Publish(XmlWriter w)
		{
			w.WriteStartElement("Service", MXP_WFS_NAMESPACE_URI);
			w.WriteElementString("Name", MXP_WFS_NAMESPACE_URI, _Name);
			w.WriteElementString("Title", MXP_WFS_NAMESPACE_URI, _Title);
			if (_Abstract != null)
				w.WriteElementString("Abstract", MXP_WFS_NAMESPACE_URI, _Abstract);
			if (_Keywords != null)
				w.WriteElementString("Keywords", MXP_WFS_NAMESPACE_URI, _Keywords);
			w.WriteElementString("OnlineResource", MXP_WFS_NAMESPACE_URI, _OnlineResource);
			if (_Fees != null)
				w.WriteElementString("Fees", MXP_WFS_NAMESPACE_URI, _Fees);
			if (_AccessConstraints != null)
				w.WriteElementString("AccessConstraints", MXP_WFS_NAMESPACE_URI, _AccessConstraints);
			w.WriteEndElement();
		}

		#endregion
	}
}

using System;
using System.Collections.Specialized;
using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
	// Summary:
	//		Constructor a file connection object.
	internal class FileConnectionWS : ConnectionWS, IFileConnection
	{
		#region constructors

		// Summary:
		//		Create a FileConnectionWS object.
		internal FileConnectionWS (string id, string url, NameValueCollection driverProperties, FileTypeConnection type)
			: base(id, url, driverProperties, ConnectionType.FILE)
		{
			this.m_fileType = type;
		}

		// Summary:
		//		Construct a FileConnectionWS object from stub object.
		internal FileConnectionWS(DataSourceWS parent, FileConnectionType connection) 
			: base(parent, connection)
		{
			// Maps the stub file type by numeric value, so both enums must keep the same
			// underlying numbers.
			this.m_fileType = (FileTypeConnection)Enum.ToObject(typeof(FileTypeConnection), connection.fileType);;

			try
			{
				// An empty URL from the stub is stored as null.
				string url = (connection.URL != null && connection.URL.Length > 0) ? connection.URL : null;

        // convert embedded invalid file URIs
				if ((null != url) && url.StartsWith("file:/") && !url.StartsWith("file://"))
				{
					url = "file://" + url.Substring("file:/".Length);
				}

				this.Url = url;
			}
			catch(UriFormatException)
			{
			}
		}

		#endregion
		#region functions

		// Summary:
		//		To converts this FileConnectionWS object to a string.
		public override string ToString()
		{
			return base.ToString() + "  " + FileType;
		}

		#endregion

		#region IFileConnection member

		// Summary:
		//		Get/Set file type.
		public FileTypeConnection FileType
		{
			get { return m_fileType; }
			set { m_fileType = value; }
		}

		#endregion
		#region attributes

		// Summary:
		//		Private attribute.
		private FileTypeConnection m_fileType;
		
		#endregion
	}
}

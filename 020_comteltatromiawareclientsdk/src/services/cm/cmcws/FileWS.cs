/*
 * Holds the path, type, date and size of one file as strings fixed at construction; there are no
 * setters and no parsing, so each value is returned exactly as it was passed in.
 */
using com.teltatro.miaware.clientsdk.services.cm;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
	public class FileWS: IFile {
		private string m_path;
		private string m_type;
		private string m_date;
		private string m_size;

		public FileWS(string p_path, string p_type, string p_date, string p_size) {
			m_path = p_path;
			m_type = p_type;
			m_date = p_date;
			m_size = p_size;
		}

		public string path {
		    get {
		        return m_path;
		    }
		}

		public string type {
		    get {
		        return m_type;
		    }
		}

		public string date {
		    get {
		        return m_date;
		    }
		}

		public string size {
		    get {
		        return m_size;
		    }
		}
	}
}

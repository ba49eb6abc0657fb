/*
 * Event data naming a tile whose download timed out, by its URL and its associated tab file. The
 * parameterless constructor starts both as empty strings, and both properties remain writable.
 */
using System;

namespace TeltaTro.Engine
{
	public class TileDownloadTimeoutEventArgs : EventArgs
	{
		private string m_sTileURL;

		private string m_sTabFile;

		public string TileURL
		{
			get
			{
				return m_sTileURL;
			}
			set
			{
				m_sTileURL = value;
			}
		}

		public string TabFile
		{
			get
			{
				return m_sTabFile;
			}
			set
			{
				m_sTabFile = value;
			}
		}

		internal TileDownloadTimeoutEventArgs()
		{
			m_sTileURL = "";
			m_sTabFile = "";
		}

		internal TileDownloadTimeoutEventArgs(string TileURL, string TabFile)
		{
			m_sTileURL = TileURL;
			m_sTabFile = TabFile;
		}
	}
}

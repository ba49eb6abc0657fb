/*
 * Holds the parsed settings of the vector tile service: the connection set XML, the tile sets
 * keyed by name, the clipping buffer ratio, the cache and error-log directories, the error-log
 * switch, and an XML namespace manager. ConfigurationReader builds one instance after parsing and
 * then swaps in its own namespace manager through the internal setter. HttpHandler reads the
 * instance on each request.
 */
using System.Collections.Generic;
using TeltaTro.VectorTiling;
using System.Xml;
using System.IO;

namespace TeltaTro.VectorTile.Server
{
	internal class Configuration
	{
		private string _ConnectionSet;

		private Dictionary<string, VtTileSet> _Tables;

		/// <summary>
		/// Starts at 0.001, but the constructor always overwrites it with the passed ratio.
		/// </summary>
		public double ClippingBufferRatio { get; private set; } = 0.001;

		/// <summary>
		/// Stays empty unless the constructor gets a non-empty directory.
		/// </summary>
		private string _cacheDir = "";

		private string _NamespaceUri;

		private bool _ErrorLogEnabled;
		/// <summary>
		/// Defaults to the system temp folder, and is kept when the passed directory is null or
		/// empty.
		/// </summary>
		private string _ErrorLogDir = Path.GetTempPath();
		private XmlNamespaceManager _NamespaceManager;

        private string _NamespacePrefix;

        internal Configuration(string namespaceUri, string namespacePrefix, string connectionSet, Dictionary<string, VtTileSet> tables,
			double clippingBufferRatio, string cacheDir, string ErrorLogDir, bool ErrorLogEnabled)
		{
			_NamespaceUri = namespaceUri;
            _NamespacePrefix = namespacePrefix;
			_ConnectionSet = connectionSet;
			_Tables = tables;
			if (!string.IsNullOrEmpty(cacheDir))
			_cacheDir = cacheDir;
			if (!string.IsNullOrEmpty(ErrorLogDir))
			_ErrorLogDir = ErrorLogDir;
			_ErrorLogEnabled = ErrorLogEnabled;
			// Built with only the one prefix and URI passed in; ConfigurationReader replaces it
			// afterwards with a manager that holds gml and every declared prefix.
			_NamespaceManager = new XmlNamespaceManager(new NameTable());
			_NamespaceManager.AddNamespace(_NamespacePrefix, _NamespaceUri);
			ClippingBufferRatio = clippingBufferRatio;
		}

		public string ConnectionSet
		{
			get => _ConnectionSet;
		}

		public string NamespaceUri
		{
			get => _NamespaceUri;
			internal set => _NamespaceUri = value;
		}

        public string cacheDir
		{
			get => _cacheDir;
			internal set => _cacheDir = value;
		}

		public string ErrorLogDir
		{
			get => _ErrorLogDir;
			internal set => _ErrorLogDir = value;
		}

		public bool ErrorLogEnabled
		{
			get => _ErrorLogEnabled;
			internal set => _ErrorLogEnabled = value;
		}

		public string NamespacePrefix
		{
			get => _NamespacePrefix;
			internal set => _NamespacePrefix = value;
		}

		public XmlNamespaceManager NamespaceManager
		{
			get => _NamespaceManager;
			internal set => _NamespaceManager = value;
		}

		/// <summary>
		/// Keyed by lower-cased tile set id, so callers must lower-case a name before looking it
		/// up.
		/// </summary>
		internal Dictionary<string, VtTileSet> Tables
		{
			get => _Tables;
		}
	}
}

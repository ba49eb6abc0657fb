/*
 * Holds the settings a WFS server runs with: its service description, the raw connection XML, the
 * published tables keyed by type name, request options, and the namespace prefixes used to resolve
 * qualified names. ConfigurationReader builds an instance and then swaps in its own namespace
 * manager through the internal setter. The manager built by the constructor therefore only matters
 * when an instance is created some other way. Request readers resolve prefixes through
 * NamespaceManager, and GetTable, FeatureNamespaces and TablesInNamespace all read the same shared
 * table list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Xml;

namespace TeltaTro.Wfs.Server
{
    public class Configuration
    {
        Service _Service;
        string _ConnectionSet;
        SortedList _Tables;
        bool _ValidateRequests;
        bool _HumanReadableResponse;

        string _NamespaceUri;
        string _NamespacePrefix;
        XmlNamespaceManager _NamespaceManager;

        public Configuration(string namespaceUri, string namespacePrefix, Service service, string connectionSet, SortedList tables)
        {
            _NamespaceUri = namespaceUri;
            _NamespacePrefix = namespacePrefix;

            _Service = service;
            _ConnectionSet = connectionSet;
            _Tables = tables;

            // Seeded only with the configured prefix and gml; any other declared prefix is unknown
            // until a fuller manager is assigned.
            _NamespaceManager = new XmlNamespaceManager(new NameTable());
            _NamespaceManager.AddNamespace(this._NamespacePrefix, this._NamespaceUri);

            _NamespaceManager.AddNamespace("gml", "http://www.opengis.net/gml");
        }

        /// <summary>
        /// Returns null both when no table has that key and when the stored value is not a
        /// WfsTable; the keys are unprefixed type names.
        /// </summary>
        public WfsTable GetTable(string tableName)
        {
            return _Tables[tableName] as WfsTable;
        }

        public string ConnectionSet
        {
            get { return _ConnectionSet; }
        }

        public bool ValidateRequests
        {
            get { return _ValidateRequests; }
            set { _ValidateRequests = value; }
        }

        public bool HumanReadableResponse
        {
            get { return _HumanReadableResponse; }
            set { _HumanReadableResponse = value; }
        }

        public Service Service
        {
            get { return _Service; }
        }

        public string NamespaceUri
        {
            get { return _NamespaceUri; }
            internal set { _NamespaceUri = value; }
        }

        public string NamespacePrefix
        {
            get { return _NamespacePrefix; }
            internal set { _NamespacePrefix = value; }
        }

        public XmlNamespaceManager NamespaceManager
        {
            get { return _NamespaceManager; }
            internal set { _NamespaceManager = value; }
        }

        public SortedList Tables
        {
            get { return _Tables; }
        }

        /// <summary>
        /// Maps a namespace URI to a prefix, falling back to the configured prefix when the URI is
        /// unknown or bound to the empty default prefix.
        /// </summary>
        internal string GetPrefix(string ns)
        {
            string prefix = _NamespaceManager.LookupPrefix(ns);
            if (prefix == null || prefix == string.Empty)
                prefix = _NamespacePrefix;
            return prefix;
        }

        /// <summary>
        /// Holds the distinct table URIs in table key order, built on first read and then cached,
        /// so later changes to the Tables list do not update it.
        /// </summary>
        string[] _featureNamespaces;
        internal string[] FeatureNamespaces
        {
            get
            {
                if (_featureNamespaces == null)
                {
                    ArrayList namespaces = new ArrayList();
                    foreach (WfsTable table in _Tables.Values)
                        if (!namespaces.Contains(table.Uri))
                            namespaces.Add(table.Uri);

                    _featureNamespaces = (string[])namespaces.ToArray(typeof(string));
                }
                return _featureNamespaces;
            }
        }

        /// <summary>
        /// Returns a new array on each call, empty when nothing matches; URIs are compared as exact
        /// strings.
        /// </summary>
        internal WfsTable[] TablesInNamespace(string uri)
        {
            ArrayList tables = new ArrayList();
            foreach (WfsTable table in _Tables.Values)
                if (table.Uri == uri)
                    tables.Add(table);

            return (WfsTable[])tables.ToArray(typeof(WfsTable));
        }
    }
}

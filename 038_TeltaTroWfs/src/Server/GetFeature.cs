/*
 * Holds a parsed GetFeature request: at least one query plus an optional handle, output format and
 * feature limit. Both GetFeatureReader paths build it. Because the constructor rejects a null or
 * empty query list, a request naming no types and no feature ids fails here. Instances compare by
 * value, and query order matters.
 */
using System;
using System.Collections;
using System.Web;

namespace TeltaTro.Wfs.Server
{
    public class GetFeature
    {
        string _Handle;
        string _OutputFormat;
        /// <summary>
        /// The readers set this to -1 when no limit was given.
        /// </summary>
        int _MaxFeatures;

        IList _Queries;

        public GetFeature(IList queries, string handle, string outputFormat, int maxFeatures)
        {
            // A null list throws ArgumentNullException with a message from the current engine
            // session's resources; an empty list throws ArgumentOutOfRangeException.
            if (queries == null)
                throw new ArgumentNullException("Queries", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", new object[] { "Queries" }));
            if (queries.Count == 0)
                throw new ArgumentOutOfRangeException("queries", 0, WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeature.NotEnoughQueries"));

            _Queries = queries;
            _Handle = handle;
            _OutputFormat = outputFormat;
            _MaxFeatures = maxFeatures;
        }

        #region Properties

        public string Handle
        {
            get { return _Handle; }
        }

        public string OutputFormat
        {
            get { return _OutputFormat; }
        }

        public int MaxFeatures
        {
            get { return _MaxFeatures; }
        }

        public IList Queries
        {
            get { return _Queries; }
        }

        #endregion
        #region Equality

        public override bool Equals(Object obj)
        {
            if (this == obj)
                return true;

            if (!(obj is GetFeature))
                return false;

            GetFeature gf = (GetFeature)obj;

            if (this.MaxFeatures != gf._MaxFeatures) return false;
            // Handle and OutputFormat count as equal when both are null; otherwise they compare as
            // ordinal strings.
            if (this._Handle == null)
            {
                if (gf._Handle != null) return false;
            }
            else
            {
                if (!this._Handle.Equals(gf._Handle))
                    return false;
            }

            if (this._OutputFormat == null)
            {
                if (gf._OutputFormat != null) return false;
            }
            else
            {
                if (!this._OutputFormat.Equals(gf._OutputFormat))
                    return false;
            }

            if (_Queries.Count != gf._Queries.Count) return false;

            for (int i = 0, l = _Queries.Count; i < l; i++)
            {
                if (!_Queries[i].Equals(gf._Queries[i]))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Uses the same additive scheme as DescribeFeatureType, 17 plus 37 times each part's
            // hash, so query order leaves the hash unchanged while it does change Equals.
            int hash = 17;
            hash = 37 * _MaxFeatures.GetHashCode() + hash;

            if (_Handle != null)
                hash = 37 * _Handle.GetHashCode() + hash;

            if (_OutputFormat != null)
                hash = 37 * _OutputFormat.GetHashCode() + hash;

            foreach (TeltaTro.Wfs.Client.Query q in _Queries)
                hash = 37 * q.GetHashCode() + hash;

            return hash;
        }

        #endregion
    }
}

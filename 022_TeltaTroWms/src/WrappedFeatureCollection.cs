/*
 * Puts a fixed alias on a feature collection returned by a search. Alias returns the name given to
 * the constructor and ignores sets. Envelope, columns, custom properties, lookup, enumeration and
 * serialization pass through to the wrapped collection. The Add, Remove and Clear methods do
 * nothing, so features can't be changed through the wrapper.
 */
namespace TeltaTro.Wms
{
    using System;
    using System.Collections;
    using System.Runtime.Serialization;

    using TeltaTro.Engine;
    using TeltaTro.Data;
    using TeltaTro.Geometry;
    
    /// <summary>
    /// Summary description for WrappedFeatureCollection.
    /// </summary>
    internal class WrappedFeatureCollection : IFeatureCollection
    {
        IFeatureCollection _fc;
        string _alias;
        
        internal WrappedFeatureCollection (IFeatureCollection fc, string alias)
        {
            _fc = fc;
            _alias = alias;
        }

        #region IFeatureCollection Members

        public string Alias
        {
            get {return _alias;}
            // Sets are ignored, so the layer name given at construction always stays.
            set {}
        }

        public Envelope Envelope
        {
            get {return _fc.Envelope;}
        }

        public Columns Columns
        {
            get {return _fc.Columns;}
        }

        public CustomProperties CustomProperties
        {
            get {return _fc.CustomProperties;}
            set {_fc.CustomProperties = value;}
        }

        public bool Contains(Feature feature)
        {
            return _fc.Contains(feature);
        }

        public void Add(Feature feature)
        {
        }

        public void Add (IFeatureCollection features) 
        {
        }

        public void Remove(Feature feature)
        {
        }

        public void Remove(IFeatureCollection features)
        {
        }

        public void Clear()
        {
        }

        #endregion

        #region IFeatureCollection Members

        public IFeatureEnumerator GetFeatureEnumerator()
        {
            return _fc.GetFeatureEnumerator();
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates through the wrapped collection's non-generic IEnumerable. The text
            // output's loop over features uses this.
            return ((IEnumerable) _fc).GetEnumerator();
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Serializes only the wrapped collection's data, so the alias is not included.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ((ISerializable) _fc).GetObjectData(info, context);
        }

        #endregion
    }
}

/*---------------------------------------------------------------------
 | Type:     Class
 | Name:     GetFeatureResult
 | Summary:  Encapsulates the result of a GetFeature operation on a particular featureset
 *-------------------------------------------------------------------*/
using System;

namespace TeltaTro.Wfs.Server
{
    /// <summary>
    /// Encapsulates the result of a GetFeature operation on a particular featureset.
    /// </summary>
    public class GetFeatureResult
	{
        /// <summary>
        /// Holds only what the constructor is given; neither value is checked, so a null alias or
        /// collection passes straight through to the getters.
        /// </summary>
        private string _Alias;
		private TeltaTro.Data.IFeatureCollection _FC;

		/// <summary>
		/// Pairs one featureset alias with its query result so several featuresets can be returned
		/// from one GetFeature request.
		/// </summary>
		public GetFeatureResult(string alias, TeltaTro.Data.IFeatureCollection fc)
		{
            _Alias = alias;
			_FC = fc;
		}

		/// <summary>
		/// The alias of the featureset.
		/// </summary>
        public string Alias
        {
            get { return _Alias; }
        }

		/// <summary>
		/// The featurecollection associated with a GetFeature operation on this featureset.
		/// </summary>
        public TeltaTro.Data.IFeatureCollection FeatureCollection
        {
            get { return _FC; }
        }
	}
}

/*
 * Holds a parsed DescribeFeatureType request: the output format, which defaults to XMLSCHEMA and
 * accepts nothing else, and the requested type names, which may be empty. Instances cannot be
 * changed after construction and compare by value, so two requests with the same format and the
 * same names in the same order are equal.
 */
using System;
using System.Collections;
using System.Web;

namespace TeltaTro.Wfs.Server
{
    public class DescribeFeatureType
    {
        string _OutputFormat;
        IList _Typenames;

        public DescribeFeatureType(string outputFormat, IList typenames)
        {
            if (outputFormat == null)
                outputFormat = "XMLSCHEMA";

            // A null list becomes an empty TypeName array, so Typenames is never null and Equals
            // can read Count directly.
            if (typenames == null)
                typenames = new TeltaTro.Wfs.Client.TypeName[0];

            switch (outputFormat)
            {
                case "XMLSCHEMA":
                    {
                        _OutputFormat = outputFormat;
                        break;
                    }
                default:
                    {
                        string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.DescribeFeatureType.UnsupportedOutputFormat");
                        message = string.Format(message, OutputFormat);
                        throw new ArgumentException(message);
                    }
            }
            _Typenames = typenames;
        }

        #region Properties

        public string OutputFormat
        {
            get { return _OutputFormat; }
        }

        public IList Typenames
        {
            get { return _Typenames; }
        }

        #endregion 
        #region Equality

        public override bool Equals(Object obj)
        {
            if (obj == this)
                return true;

            if (!(obj is DescribeFeatureType))
                return false;

            DescribeFeatureType dft = (DescribeFeatureType)obj;

            if (!_OutputFormat.Equals(dft._OutputFormat))
                return false;

            if (dft._Typenames.Count != _Typenames.Count)
                return false;

            // Names are compared pairwise by position, so the same names in another order are not
            // equal.
            for (int i = 0, l = _Typenames.Count; i < l; i++)
            {
                if (!_Typenames[i].Equals(dft._Typenames[i]))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Each part adds 37 times its hash, so format hash F and names h1, h2 give 17 + 37F +
            // 37h1 + 37h2; reordered names hash alike, which still agrees with Equals.
            int result = 17;

            if (_OutputFormat != null)
                result = 37 * _OutputFormat.GetHashCode() + result;

            if (_Typenames != null)
            {
                foreach (TeltaTro.Wfs.Client.TypeName tn in _Typenames)
                    result = 37 * tn.GetHashCode() + result;
            }

            return result;
        }

        #endregion
    }
}

using System;
using System.Text;

using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
	/// <summary> 
    /// AvoidList type specifies the items to be avoided
    /// for route operations.
	/// </summary> 
	public class AvoidList
	{
        private TeltaTro.Geometry.DPoint[] _points;
        private AvoidFeature[] _features;

        /// <summary>
        /// Gets/Sets locations to avoid
        /// </summary>
        public TeltaTro.Geometry.DPoint[] Points
        {
            get { return _points; }
            set { _points = value; }
        }

        /// <summary>
        /// Gets/Sets types of features to avoid
        /// </summary>
        public AvoidFeature[] Features
        {
            get { return _features; }
            set
            {
                // A null array is allowed and clears the features. Otherwise every entry must be a
                // named AvoidFeature member, or nothing is stored.
                if (value != null)
                {
                    Int32 len = value.Length;
                    for (Int32 i = 0 ; i < len ; i++)
                    {
                        if (!Enum.IsDefined(typeof(TeltaTro.Routing.AvoidFeature),value[i]))
                        throw new ArgumentOutOfRangeException();
                    }
                }
                _features = value;
            }
        }
        
        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>AvoidList as a string</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            //add print of DPoints appended to SB
            if (this._points != null && this._points.Length != 0)
            {
                // This builds text such as "Points=a,b" followed directly by "Features=x,y", with
                // no separator between the two parts.
                sb.Append("Points=");
                foreach (DPoint pt in this._points)
                {
                    sb.Append(pt.ToString());
                    sb.Append(",");
                }
                //remove trailing ","
                sb.Remove(sb.Length - 1, 1);
            }
            //add print of Features appended to SB
            if (this._features != null && this._features.Length != 0)
            {
                sb.Append("Features=");
                foreach (AvoidFeature f in this._features)
                {
                    sb.Append(f.ToString());
                    sb.Append(",");
                }
                //remove trailing ","
                sb.Remove(sb.Length - 1, 1);
            }

            return sb.ToString();
        }
	}
}

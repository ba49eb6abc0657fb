using System;

namespace TeltaTro.Routing
{
	/// <summary> 
    /// IsoCost type defines a time and a tag.  This will determine
    /// the equi-distant isolines for the Iso Chrone request.
	/// </summary> 
	public class IsoCost
	{
        /// <summary>
        /// Value is taken in the units of the containing definition's TimeUnit. The tag is what
        /// MergeIsoNodeResponse compares when it pairs results, and a null tag there throws.
        /// </summary>
        private Int32 _cost;
        private String _tag;

        /// <summary>
        /// Constructor with given cost and tag
        /// </summary>
        /// <param name="cost"></param> - Cost
        /// <param name="tag"></param> - Tag
        public IsoCost(Int32 cost, String tag)
        {
            _cost = cost;
            _tag = tag;
        }

        /// <summary>
        /// Gets/Sets cost
        /// </summary>
        public Int32 Value
        {
            set
            {
                _cost = value;
            }
            get
            {
                return _cost;
            }
        }

        /// <summary>
        /// Gets/Sets tag
        /// </summary>
        public String Tag
        {
            set
            {
                this._tag = value;
            }
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>IsoCost as a string</returns>
        public override string ToString()
        {
            return "";
        }
	}
}

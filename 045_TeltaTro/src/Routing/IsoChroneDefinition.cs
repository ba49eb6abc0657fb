using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// IsoChroneDefinition type defines an Iso Chrone used in route operations.
    /// </summary>
    public class IsoChroneDefinition
    {
        private TeltaTro.Geometry.Point _startPoint;
        private TimeUnit _timeUnit;
        private TeltaTro.Routing.IsoCostList _costs;
        
        /// <summary>
        /// Construct an IsoChroneDefinition with start point and time unit
        /// </summary>
        /// <param name="startPoint"></param> - Start point
        /// <param name="timeUnit"></param> - Time Unit
        public IsoChroneDefinition(TeltaTro.Geometry.Point startPoint, 
            TimeUnit timeUnit)
        {
            this._startPoint = startPoint;
            this._timeUnit = timeUnit;
            // Costs starts as an empty list so cost values can be added right away; the setter can
            // still replace it with null.
            this._costs = new IsoCostList();
        }

        /// <summary>
        /// Gets/Sets start point
        /// </summary>
        public TeltaTro.Geometry.Point StartPoint
        {
            set
            {
                this._startPoint = value;
            }
            get
            {
                return this._startPoint;
            }
        }

        /// <summary>
        /// Gets/Sets time unit
        /// </summary>
        public TimeUnit TimeUnit
        {
            set
            {
                this._timeUnit = value;
            }
            get
            {
                return this._timeUnit;
            }
        }

        /// <summary>
        /// Gets/Sets an IsoCost list
        /// </summary>
        public TeltaTro.Routing.IsoCostList Costs
        {
            set
            {
                this._costs = value;
            } 
            get
            {
                return this._costs;
            }                                            
        }
        
        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>IsoChroneDefinition as a string</returns>
        public override string ToString()
        {
            return "";
        }
    }
}

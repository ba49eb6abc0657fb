using stub = com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// ZoomRange class to define the zoom range for a DynamicLayer
    /// </summary>
    public class DisplayRange
    {
        private double m_minZoom;
        private double m_maxZoom;
        private stub.DistanceUnitType m_distanceUnit;

        /// <summary>
        /// constructor
        /// </summary>
        public DisplayRange(double minZoom, double maxZoom, stub.DistanceUnitType distanceUnit)
        {
            this.MinZoom = minZoom;
            this.MaxZoom = maxZoom;
            this.DistanceUnitType = distanceUnit;
        }
        /// <summary>
        /// default constructor
        /// </summary>
        public DisplayRange()
        {

        }
        /// <summary>
        /// construct DisplayRage class from callback results
        /// </summary>
        public DisplayRange(stub.ZoomRangeType xlsZR)
        {

            // A null stub leaves the defaults of the parameterless constructor.
            if (xlsZR != null)
            {
                this.MaxZoom = xlsZR.maxZoom;
                this.MinZoom = xlsZR.minZoom;
                this.DistanceUnitType = xlsZR.unit;
            }
        }
        /// <summary>
        /// minZoom value
        /// </summary>
        public virtual double MinZoom
        {
            get { return m_minZoom; }
            set { m_minZoom = value; }
        }
        /// <summary>
        /// maxZoom value
        /// </summary>
        public virtual double MaxZoom
        {
            get { return m_maxZoom; }
            set { m_maxZoom = value; }
        }
        /// <summary>
        /// distance measurement unit type
        /// </summary>
        public virtual stub.DistanceUnitType DistanceUnitType
        {
            get { return m_distanceUnit; }
            set { m_distanceUnit = value; }
        }

        /// <summary>
        /// generates ZoomRangeType class for serializer
        /// </summary>
        public virtual stub.ZoomRangeType toXLS()
        {
            stub.ZoomRangeType xlsZR = new stub.ZoomRangeType();
            if (MaxZoom != null)
                xlsZR.maxZoom = MaxZoom;
            if (MinZoom != null)
                xlsZR.minZoom = MinZoom;
            xlsZR.unit = DistanceUnitType;
            return xlsZR;
        }
    }
}

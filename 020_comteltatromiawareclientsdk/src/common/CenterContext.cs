namespace com.teltatro.miaware.clientsdk.common {
    using com.teltatro.miaware.clientsdk.stub;

    /// <summary>
    /// <para>
    /// Provides for an alternative way of specifying Extents
    /// to an explicit Envelope-based extent or a BoundingBox-
    /// based extent.
    /// </para>
    /// 
    /// <para>
    /// It's arguably sufficient and parsimonious to specify a CenterContext
    /// using a Point and Distance (Radius) object.
    /// Some applications that dynamically create maps require the display 
    /// of the map image based upon a combination of center point, map display scale, 
    /// and the pixel resolution of the map renderer (map image in terms of 
    /// dots per inch) and expect that a georeference which describes the 
    /// minimum bounding rectangle of the displayed map be returned as opposed 
    /// to a Radius relevant to a CenterPoint. 
    /// </para>
    /// </summary>
    public class CenterContext {

        ///<summary>
        ///The center point related to this context.
        ///</summary>
        private geometry.Point m_centerPoint = null;

        ///<summary>
        ///In conjunction with a DPI, provides the scale that the span of the 
        ///envelope should cover. Use instead of radius, not in conjunction with it.
        ///</summary>
        private int displayScale = 0;

        ///<summary>
        ///In conjunction with a display scale, converts the scale into physical real world
        ///measurments.
        ///</summary>
        private int dpi = 0;

        ///<summary>
        ///This indicates how big the envelope for this context needs to be.
        ///</summary>
        private com.teltatro.miaware.clientsdk.uom.Distance m_radius = null;

        ///<summary>
        ///If the image is not north up, this is the azimuth of the collection
        ///of objects (image, features...) that need to cover that envelope.
        ///</summary>
        private int azimuth = 0;
        /// <summary>
        /// Keeps an azimuth set to 0 apart from one never set, since 0 is also the field's default
        /// value. Only the Azimuth setter and the stub constructor set this flag.
        /// </summary>
        private bool m_isAzimuthSpecified = false;


        ///<summary>
        ///The spatial reference system for the center point.
        ///</summary>
        private string m_srs = null;

        public CenterContext() {}

        /// <summary>
        /// This form always uses a radius, so display scale and DPI stay 0 and toXLS does not send
        /// them.
        /// </summary>
        public CenterContext(double x, double y, string srs, uom.Distance dist) {
            this.m_centerPoint = geometry.GeometryUtils.newPoint(x, y); 
            this.m_srs = srs;
            this.m_radius = dist; 
        }

        ///<summary>
        ///The center point related to this context.
        ///</summary>
        public virtual geometry.Point CenterPoint
        {
            get { return m_centerPoint; }
            set { m_centerPoint = value; }
        }

        ///<summary>
        ///In conjunction with a DPI, provides the scale that the span of the 
        ///envelope should cover. Use instead of radius, not in conjunction with it.
        ///</summary>
        public virtual int DisplayScale {
            get { return displayScale; }
            set { displayScale = value; }
        }

        ///<summary>
        ///In conjunction with a display scale, converts the scale into physical real world
        ///measurments.
        ///</summary>
        public virtual int DPI {
            get { return dpi; }
            set { dpi = value; }
        }

        ///<summary>
        ///This indicates how big the envelope for this context needs to be.
        ///</summary>
        public virtual uom.Distance Radius {
            get { return m_radius; }
            set { m_radius = value; }
        }
        
        ///<summary>
        ///If the image is not north up, this is the azimuth of the collection
        ///of objects (image, features...) that need to cover that envelope.
        ///</summary>
        public virtual int Azimuth {
            get { return azimuth; }
            // Any assignment marks the azimuth as specified, including assigning 0, so toXLS will
            // send it.
            set {
                azimuth = value;
                m_isAzimuthSpecified = true;
            }
        }

        ///<summary>
        ///The spatial reference system for the center point.
        ///</summary>
        public virtual string SRS {
            get { return m_srs; }
            set { m_srs = value; }
        }
        
        public CenterContext(CenterContextType centerContextType) {
            if (centerContextType != null) {
                if (centerContextType.azimuth != null) {
                    // Int32.Parse throws FormatException or OverflowException when the azimuth,
                    // display scale or DPI text is not a valid Int32.
                    Azimuth = System.Int32.Parse(centerContextType.azimuth);
                }
                SRS = centerContextType.SRS;
                if (centerContextType.CenterPoint != null) {
                    CenterPoint = new com.teltatro.miaware.clientsdk.common.geometry.Point(centerContextType.CenterPoint);
                }
                // Radius and display scale are treated as alternatives. When a radius is present,
                // DisplayScale and DPI are not read and stay 0.
                if (centerContextType.Radius != null) {
                    DistanceType distance=new DistanceType();
                    distance.value=centerContextType.Radius.Value;
                    distance.uom=centerContextType.Radius.unit;
					Radius=new com.teltatro.miaware.clientsdk.uom.Distance(distance); 
                }
                else {
                    if (centerContextType.DisplayScale != null) {
                        DisplayScale = System.Int32.Parse(centerContextType.DisplayScale);
                    }
                    if (centerContextType.DPI != null) {
                        DPI = System.Int32.Parse(centerContextType.DPI);
                    }
                }
            }
        }            


        public virtual CenterContextType toXLS(){
            CenterContextType returnValue=new CenterContextType();
            if (CenterPoint != null) returnValue.CenterPoint=CenterPoint.toXLS();
            if (Radius != null) {
                RadiusType radius=new RadiusType();
                try {
                    // Converting a double to decimal throws OverflowException for NaN, infinity,
                    // or a magnitude beyond about 7.9e28. The exception is rethrown as an
                    // ApplicationException with the decimal range built from decimal.MinValue and
                    // decimal.MaxValue, whose parts are all bits set.
                    radius.Value=(decimal)Radius.Value;
                } catch (System.Exception e) {
                    throw new System.ApplicationException("Cannot convert CenterContext Radius Value from " + Radius.Value + " to decimal. " + "The value specified for the CenterContext Radius should be between " + new decimal(-1,-1,-1,true,0) +" and " + new decimal(-1,-1,-1,false,0) + ". " + e.Message);
                }
                radius.unit=Radius.DistanceUnitType;
                returnValue.Radius=radius;
            } else {
                // Scale and DPI are sent only as a pair, and only when there is no radius. If
                // either one is 0, the context goes out with no extent other than the centre
                // point.
                if (DisplayScale != 0 && DPI != 0) {
                    returnValue.DisplayScale=DisplayScale.ToString();
                    returnValue.DPI=DPI.ToString();
                }
            }
            // An azimuth that was never set is left out, rather than being sent as 0.
            if (m_isAzimuthSpecified) {
                returnValue.azimuth=Azimuth.ToString();    
            }
            if (SRS != null) {
                returnValue.SRS=SRS;        
            }
            
            return returnValue;
        }



    }
}

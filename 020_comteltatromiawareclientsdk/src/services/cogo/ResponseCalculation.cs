using System;
using com.teltatro.miaware.clientsdk.uom;
using ResCalculationType = com.teltatro.miaware.clientsdk.stub.ResCalculationType;
using com.teltatro.miaware.clientsdk.stub;
using Polygon = com.teltatro.miaware.clientsdk.common.geometry.Polygon;
using MultiPolygon = com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon;
using Geometry = com.teltatro.miaware.clientsdk.common.geometry.Geometry;

namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>
    /// The class represents the cogo calculation response.
    /// </summary>
    public class ResponseCalculation
    {
        #region Variables
        /// <summary>
        /// Left at the enum's zero member when the reply has none of the known result kinds.
        /// </summary>
        private ResponseCalculationType m_ResponseCalculationType;

        private String m_ID;
        /// <summary>
        /// Stays 0 for non-measurement replies, or when a measurement has no area, perimeter or
        /// volume.
        /// </summary>
        private double m_value;
        private String m_unit;
        private Distance m_Distance;
        private String m_Containment;

        private Geometry m_buffer = null;
        #endregion

        /// <summary>
        ///  Constructs a response from a stub response.
        /// </summary>
        /// <param name="rc">Cogo response stub</param>
        /// <see cref="ResCalculationType"/>
        public ResponseCalculation(ResCalculationType rc)
        {
            if (rc.ID != null)
                ID = rc.ID;

            // Distance wins over containment, and containment wins over measurement; only the
            // first one present is read.
            if (rc.Distance != null)
            {
                Distance = new com.teltatro.miaware.clientsdk.uom.Distance(rc.Distance);
                ResponseCalculationType = ResponseCalculationType.PointToPointDistance;
            }
            else
                if (rc.ContainmentSpecified)
                {
                    // Concatenating with "" turns the stub enum into its name, so the result is
                    // never null.
                    Containment = "" + rc.Containment;

                    // This test is always true, so Distance is always cleared here.
                    if (Containment != null)
                    {
                        // they have nothing in common
                        Distance = null;
                    }
                    ResponseCalculationType = ResponseCalculationType.Containment;
                }
                else
                    if (rc.Measurement != null)
                    {
                        // Area wins over perimeter, and perimeter wins over volume; the type is
                        // set to Measurement even if none is present.
                        if (rc.Measurement.Area != null)
                        {
                            m_value = (double)rc.Measurement.Area.value;
                            m_unit = "" + rc.Measurement.Area.uom;
                        }
                        else
                            if (rc.Measurement.Perimeter != null)
                            {
                                m_value = (double)rc.Measurement.Perimeter.value;
                                m_unit = "" + rc.Measurement.Perimeter.uom;
                            }
                            else
                                if (rc.Measurement.Volume != null)
                                {
                                    m_value = (double)rc.Measurement.Volume.value;
                                    m_unit = "" + rc.Measurement.Volume.uom;
                                }
                        ResponseCalculationType = ResponseCalculationType.Measurement;
                    }

            // Checked apart from the chain above, so a buffer overwrites whatever type was set
            // earlier.
            if (rc.Buffer != null)
            {
                // Polygon wins over MultiPolygon; if neither is present Buffer stays null while
                // the type is still Buffer.
                if (rc.Buffer.Polygon != null)
                {
                    m_buffer = new Polygon(rc.Buffer.Polygon);
                }
                else
                    if (rc.Buffer.MultiPolygon != null)
                    {
                        m_buffer = new MultiPolygon(rc.Buffer.MultiPolygon);
                    }

                ResponseCalculationType = ResponseCalculationType.Buffer;
            }
        }

        /// <summary>
        /// Gets and sets the cogo calculation response type of this criterion.
        /// <see cref="ResponseCalculationType"/>
        /// </summary>
        public com.teltatro.miaware.clientsdk.services.cogo.ResponseCalculationType ResponseCalculationType
        {
            get
            {
                return m_ResponseCalculationType;
            }
            set
            {
                m_ResponseCalculationType = value;
            }
        }

        /// <summary>
        /// The identifier used with this response.
        /// </summary>
        public virtual String ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        /// <summary>
        /// Represents the response to the getArea, getPerimeter, and getVolume methods.
        /// It is a measurement returned as a value-unit pair.
        /// If the measured object is a line, the result will be the perimeter or volume.
        /// </summary>
        public double MeasurementValue
        {
            get { return m_value; }
            set { m_value = value; }
        }


        /// <summary>
        /// The unit of the measurement.
        /// </summary>
        public String MeasurementUnit
        {
            get { return m_unit; }
            set { m_unit = value; }
        }

        /// <summary>
        /// Holds the sum of all the distances for every sequential pair of Points
        /// along a path or Polyline (or last point same as first for polygon)
        /// Returns distance as a distance-unit pair.
        /// </summary>
        public virtual Distance Distance
        {
            get
            {
                return m_Distance;
            }
            set
            {
                m_Distance = value;
            }
        }

        /// <summary>
        /// Returns the type of "containment" that exists between the two input
        /// "containers" (containment, overlap, or disjoint).
        /// </summary>
        public virtual String Containment
        {
            get
            {
                return m_Containment;
            }
            set
            {
                m_Containment = value;
            }
        }

        /// <summary>
        /// Returns the geometric buffer of the geometric object
        /// as either a Polygon or a MultiPolygon.
        /// </summary>
        public virtual Geometry Buffer
        {
            get
            {
                return m_buffer;
            }
            set
            {
                m_buffer = value;
            }
        }
    }
}

using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
    /// <summary>
    /// This class provides the total summary information of the route, like the total Time, 
    /// the total distance, etc.
    /// 
    /// The could be two levels of the RouteSummary. 
    /// 1. A Route level: 
    /// This level corresponds to the Route that is computed for a particular
    /// StartPoint, an EndPoint and with a possible set of via-points defined.  
    /// 2. A FullRoute level: 
    /// This level corresponds to the Overall RouteSummary over all the route segments
    /// that are part of the full route.
    /// </summary>
    public class RouteSummary
    {
        private TimeSpan totalTime;
        private Distance distance;
        private EnvelopeType m_EnvelopeType;
        private DateTime m_startTime;
        private DateTime m_endTime;
        private WayPoint m_startPoint = null;
        private WayPoint m_endPoint = null;
        private String summaryDirections;


        /// <summary> Default constructor.</summary>
        public RouteSummary()
        {
        }

        /// <summary> Returns the total time of this route.</summary>
        public virtual TimeSpan TotalTime
        {
            set
            {
                this.totalTime = value;
            }

            get { return totalTime; }
        }

        /// <summary> Returns the total distance of this route.</summary>
        public virtual Distance TotalDistance
        {
            set
            {
                distance = value;
            }

            get { return distance; }
        }

        /// <summary> Return the envelope that represent the bounding box of a route </summary>
        public EnvelopeType BoundingBox
        {
            set
            {
                this.m_EnvelopeType = value;
            }
            
            get
            {
                return m_EnvelopeType;
            }

        }
        
        /// <summary> Returns the start time of this route</summary>
        public System.DateTime startTime
        {
            set
            {
                m_startTime = value;
                // Setting a time also sets its specified flag. The XLS constructor assigns times
                // only when the message flags them, so the flags match the message.
                m_startTimeSpecified = true;
            }

            get
            {
                return m_startTime;
            }

        }
        
        private bool m_startTimeSpecified = false;

        /// <summary> Returns whether the start time of the route was specified.
        /// true -- Yes, false -- No.
        /// </summary>
        public bool startTimeSpecified
        {
            set
            {
                m_startTimeSpecified = value;
            }

            get
            {
                return m_startTimeSpecified;
            }

        }
        /// <summary> Returns the end time of this route</summary>
        public System.DateTime endTime
        {
            set
            {
                m_endTime = value;
	            this.m_endTimeSpecified = true;
            }

            get
            {
                return m_endTime;
            }

        }
        private bool m_endTimeSpecified = false;

        /// <summary> 
        /// Returns whether the end time of the route was specified.
        /// true -- Yes, flase -- No.
        /// </summary>
        public bool endTimeSpecified
        {
            set
            {
	            m_endTimeSpecified = value;
            }

            get
            {
                return m_endTimeSpecified;
            }
        }

        /// <summary> Get the start point for a full route .</summary>
        public WayPoint StartPoint
        {
            set
            {
                m_startPoint = value;
            }
            
            get { return m_startPoint; }

        }
        
        /// <summary> Get the end point for a full route .</summary>
        public WayPoint EndPoint
        {
            set
            {
                m_endPoint = value;
            }
            
            get { return m_endPoint; }

        }

        /// <summary>
        /// Parses a duration such as "PT1H30M15S". The first two characters are dropped, then
        /// hours, minutes and seconds are read in that order, each up to its letter H, M or S. Here
        /// "1H30M15S" gives 1, 30 and 15, so TimeSpan(1, 30, 15). Any part that is absent stays
        /// "0", so "PT45M" gives 45 minutes.
        /// </summary>
        private static TimeSpan toTeltatroDotNetTime(String duration)
        {
            String hours = "0";
            String minutes = "0";
            String seconds = "0";
            // duration must be non-null and at least two characters long, or Substring throws.
            duration = duration.Substring(2, (duration.Length) - 2);
            int hoursEnd = duration.IndexOf("H", 0, duration.Length);
            hoursEnd = hoursEnd + 1;
            // IndexOf returns -1 when the letter is absent, so after adding 1 a value of 0 means
            // not found.
            if (hoursEnd != 0)
            {
                hours = duration.Substring(0, Math.Max((hoursEnd - 1), 1));
                // The parsed part and its letter are cut off so the next search starts after them.
                duration = duration.Substring(hoursEnd, (duration.Length) - hoursEnd);
                int minutesEnd = duration.IndexOf("M", 0, duration.Length);
                minutesEnd = minutesEnd + 1;
                if (minutesEnd != 0)
                {
                    minutes = duration.Substring(0, Math.Max((minutesEnd - 1), 1));
                    duration = duration.Substring(minutesEnd, (duration.Length) - minutesEnd);
                    int secondsEnd = duration.IndexOf("S", 0, duration.Length);
                    secondsEnd = secondsEnd + 1;
                    if (secondsEnd != 0)
                    {
                        seconds = duration.Substring(0, Math.Max((secondsEnd - 1), 1));
                    }
                }
                else
                {
                    int secondsEnd = duration.IndexOf("S", 0, duration.Length);
                    secondsEnd = secondsEnd + 1;
                    if (secondsEnd != 0)
                    {
                        seconds = duration.Substring(0, Math.Max((secondsEnd - 1), 1));
                    }
                }

            }
            else
            {
                int minutesEnd = duration.IndexOf("M", 0, duration.Length);
                minutesEnd = minutesEnd + 1;
                if (minutesEnd != 0)
                {
                    minutes = duration.Substring(0, Math.Max((minutesEnd - 1), 1));
                    minutes = duration.Substring(0, Math.Max((minutesEnd - 1), 1));
                    duration = duration.Substring(minutesEnd, (duration.Length) - minutesEnd);
                    int secondsEnd = duration.IndexOf("S", 0, duration.Length);
                    secondsEnd = secondsEnd + 1;
                    if (secondsEnd != 0)
                    {
                        seconds = duration.Substring(0, Math.Max((secondsEnd - 1), 1));
                    }
                }
                else
                {
                    int secondsEnd = duration.IndexOf("S", 0, duration.Length);
                    secondsEnd = secondsEnd + 1;
                    if (secondsEnd != 0)
                    {
                        seconds = duration.Substring(0, Math.Max((secondsEnd - 1), 1));
                    }
                }
            }

            // Every part must be text that Int32.Parse accepts, so fractional seconds such as
            // "15.5" throw FormatException. Minutes or seconds above 59 roll over into the larger
            // units.
            return new TimeSpan(Int32.Parse(hours), Int32.Parse(minutes), Int32.Parse(seconds));
        }

        /// <summary> Constructor taking a XLS RouteSummaryType instance.</summary>
        public RouteSummary(RouteSummaryType rst)
        {
            // rst.TotalTime is required. TotalDistance and BoundingBox are optional and leave
            // their properties null when missing.
            TotalTime = toTeltatroDotNetTime(rst.TotalTime);
            if (rst.TotalDistance != null)
            {
                TotalDistance = new Distance(rst.TotalDistance);
            }
            EnvelopeType boundingbox = rst.BoundingBox;
            if (boundingbox != null)
            {
                BoundingBox = boundingbox;
            }
            // Times, points and summary directions exist only on the extended message type. For a
            // plain RouteSummaryType they stay unset and both specified flags stay false.
            if (rst is RouteSummaryTypeEx)
            {
                RouteSummaryTypeEx rstex = (RouteSummaryTypeEx) rst;
                if (rstex.startTimeSpecified)
                {
                    startTime = rstex.startTime;
                }
                if (rstex.endTimeSpecified)
                {
                    endTime = rstex.endTime;
                }
                if (rstex.StartPoint != null)
                {
                    StartPoint = new WayPoint(rstex.StartPoint);

                }

                if (rstex.EndPoint != null)
                {
                    EndPoint = new WayPoint(rstex.EndPoint);
                }

                if (((RouteSummaryTypeEx) rst).directions != null)
                {
                    SummaryDirections = ((RouteSummaryTypeEx) rst).directions;
                }
            }
        }

        /// <summary>
        /// Return the Route Summary directions.
        /// </summary>
        public virtual String SummaryDirections
        {
            set
            {
                summaryDirections = value;
            }
            
            get
            {
                return summaryDirections;
            }
            
        }

    } // End of class
} // End of namespace

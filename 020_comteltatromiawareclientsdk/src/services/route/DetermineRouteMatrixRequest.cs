using System;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
    /// This is a Determine Route Matrix Request. 
    /// <p>The request will by default return distances in meters, time in minutes, and default vehicle is Auto. </p>
    /// <p>There are optional parameters:<br>
    /// <li>RoutePreference, default is fastest.</li>
    /// <li>Provide route handle option, default is false.</li>
    /// <li>Time unit, default is in minutes.</li>
    /// <li>Distance unit, default is in meters.</li>
    /// <li>Transportation mode, default is Auto. </li>
    /// </p>

    public class DetermineRouteMatrixRequest : com.teltatro.miaware.clientsdk.common.Request
    {
        /// <summary>
        /// With no value set, this holds the enum's default member.
        /// </summary>
        private RoutePreferenceType m_routePreference;
        private AvoidList m_AvoidList;
        private WayPoint[] m_startPoints;
        private WayPoint[] m_endPoints;
        private RouteHandle m_routeHandle;
        /// <summary>
        /// Not written by initXLSDetermineRouteMatrixRequest, so it does not reach the message that
        /// is built.
        /// </summary>
        private short m_routeTransportMode;
        private Update[] m_updates = null;
        /// <summary>
        /// The defaults, meters and minutes, match the class documentation. They are sent even when
        /// the caller never sets them.
        /// </summary>
        private DistanceUnitType m_distanceUnit = DistanceUnitType.M;
        private TimeUnitType m_timeUnit = TimeUnitType.MIN;
        private bool m_bProvideRouteHandle = false;
        private MatrixRoutePreference m_advanceRoutePreferences = null;
        /// <summary>
        /// These flags are only stored. The conversion below does not read them.
        /// </summary>
        private bool m_isProvideRouteHandleSpecified = false;
        private bool m_isDistanceUnitSpecified = false;
        private bool m_isTimeUnitSpecified = false;
        

        /// Allows you to add a collection of changes to the network and applies those changes to your server side calculation only. This does not in actuality change client/server network.
        public virtual Update[] UpdateList
        {
            get
            {
                return m_updates;
            }

            set
            {
                m_updates = value;
            }
        }

        /// Optional. Accessing the OD matrix using route handle to determine a consequential matrix.
        public virtual RouteHandle RouteHandle
        {
            get
            {
                return m_routeHandle;
            }

            set
            {
                m_routeHandle = value;
            }
        }

        /// Optional. Use this option to determine if you would like the server to provide a resulting route handle.
        public virtual bool ProvideRouteHandle
        {
            get
            {
                return m_bProvideRouteHandle;
            }

            set
            {
                m_bProvideRouteHandle = value;
            }
        }

        /// Optional. This lets you set the desired distance unit. By default this parameter lets you know the distance between points of a route/segment.
        public virtual DistanceUnitType DistanceUnit
        {
            get
            {
                return m_distanceUnit;
            }

            set
            {
                m_distanceUnit = value;
            }
        }

        /// Optional. This is a route calculation option only, it can be Fastest (<code>Fastest / 0</code>), Shortes (<code>Shortest / 1</code>), Pedestrians (<code>Pedestrians / 2</code>). The default is Fastest (<code>Fastest / 0</code>).
        public virtual RoutePreferenceType RoutePreference
        {
            get
            {
                return m_routePreference;
            }

            set
            {
                m_routePreference = value;
            }
        }

        /// Optional. For most server implementations transport mode does not make sense within this service message.
        public virtual short TransportMode
        {
            get
            {
                return m_routeTransportMode;
            }

            set
            {
                m_routeTransportMode = value;
            }
        }

        /// Optional. Avoid list preferences that you wish to use.
        public virtual AvoidList AvoidList
        {
            get
            {
                return m_AvoidList;
            }

            set
            {
                m_AvoidList = value;
            }
        }

        /// Optional. This lets you set the desired time unit within a route calculation. By default this parameter lets you know the times between points of a route/segment.
        public virtual TimeUnitType TimeUnit
        {
            get
            {
                return m_timeUnit;
            }

            set
            {
                m_timeUnit = value;
            }
        }

        /// Required. Points (geocode or lat/lon values) that signal the beginning of a route calculation.
        public virtual WayPoint[] StartPoints
        {
            get
            {
                return m_startPoints;
            }

            set
            {
                m_startPoints = value;
            }
        }

        /// Required. Points (geocode or lat/lon values) that signal the end of a route calculation.
        public virtual WayPoint[] EndPoints
        {
            get
            {
                return m_endPoints;
            }

            set
            {
                m_endPoints = value;
            }
        }

        public MatrixRoutePreference AdvanceRoutePreferences
        {
            get
            {
                return m_advanceRoutePreferences;
            }
            set
            {
                m_advanceRoutePreferences = value;
            }
        }

        /// Instantiates a DetermineRouteMatrixRequest object.
        public DetermineRouteMatrixRequest():base()
        {

        }


        public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.RequestType req = new com.teltatro.miaware.clientsdk.stub.RequestType();
            req.methodName = this.MethodName;
            req.requestID = this.RequestID;
            req.version = this.Version;
            req.maximumResponses = this.MaximumResponses;

            com.teltatro.miaware.clientsdk.stub.DetermineRouteMatrixRequestType routeMatrixReq = new com.teltatro.miaware.clientsdk.stub.DetermineRouteMatrixRequestType();
            this.initXLSDetermineRouteMatrixRequest(routeMatrixReq);

            req._RequestParameters = routeMatrixReq;

            return req;
        }

        /// <summary>
        /// Each optional object is converted only when it is present. The units, route handle flag
        /// and preference are always sent.
        /// </summary>
        private void initXLSDetermineRouteMatrixRequest(com.teltatro.miaware.clientsdk.stub.DetermineRouteMatrixRequestType xlsRouteMatrixRequest)
        {
            if (this.AvoidList != null)
            {
                xlsRouteMatrixRequest.AvoidList = this.AvoidList.toXLSEx();
            }

            if (UpdateList != null)
            {
                xlsRouteMatrixRequest.UpdateList = Update.getUpdates(UpdateList);
            }

                // Always written, whatever isDistanceUnitSpecified says.
                xlsRouteMatrixRequest.distanceUnit = DistanceUnit;

                xlsRouteMatrixRequest.provideRouteHandle = ProvideRouteHandle;

            if (this.RouteHandle != null)
            {
                xlsRouteMatrixRequest.RouteHandle = this.RouteHandle.toXLS();
            }

                // Always written. An unset value sends the enum's default member.
                xlsRouteMatrixRequest.RoutePreference = RoutePreference;

                xlsRouteMatrixRequest.timeUnit = TimeUnit;

            RouteMatrixPointRequestType routeMatrixPoints = new RouteMatrixPointRequestType();

            // Each start point is converted in order. A null element throws when toXLS is called
            // on it.
            if (StartPoints != null && StartPoints.Length > 0)
            {
                WayPointType[] startPoints = new WayPointType[StartPoints.Length];
                for (int i = 0; i < startPoints.Length; i++)
                {
                    startPoints[i] = StartPoints[i].toXLS();
                }
                routeMatrixPoints.StartPoint = startPoints;
            }

            // A missing or empty list leaves EndPoint unset. A null element throws when toXLS is
            // called on it.
            if (EndPoints != null && EndPoints.Length > 0)
            {
                WayPointType[] endPoints = new WayPointType[EndPoints.Length];
                for (int i = 0; i < endPoints.Length; i++)
                {
                    endPoints[i] = EndPoints[i].toXLS();
                }
                routeMatrixPoints.EndPoint = endPoints;
            }

            if(m_advanceRoutePreferences != null)
            {
                com.teltatro.miaware.clientsdk.stub.MatrixRoutePreferencesType xlsPref = new com.teltatro.miaware.clientsdk.stub.MatrixRoutePreferencesType();
                // The advanced preferences are attached to the point set, not to the top-level
                // request.
                routeMatrixPoints.AdvanceRoutePreferences = this.m_advanceRoutePreferences.toXLS(xlsPref);
            }

            xlsRouteMatrixRequest.RouteMatrixPoints = routeMatrixPoints;
        }

        /// <summary>
        /// Returns null for null input and keeps the input's length otherwise.
        /// </summary>
        private WayPointType[] getWayPoints(WayPoint[] wp)
        {
            WayPointType[] xlsWPs = null;
            if (wp != null)
            {
                 xlsWPs = new WayPointType[wp.Length];
                for (int i = 0; i < wp.Length; i++)
                {
                    xlsWPs[i] = wp[i].toXLS();
                }
            }
            return xlsWPs;
        }
        public bool isProvideRouteHandleSpecified
        {
            get { return m_isProvideRouteHandleSpecified; }
            set { m_isProvideRouteHandleSpecified = value; }
        }

        public bool isDistanceUnitSpecified
        {
            get { return m_isDistanceUnitSpecified; }
            set { m_isDistanceUnitSpecified = value; }
        }

        public bool isTimeUnitSpecified
        {
            get { return m_isTimeUnitSpecified; }
            set { m_isTimeUnitSpecified = value; }
        }
    }
}

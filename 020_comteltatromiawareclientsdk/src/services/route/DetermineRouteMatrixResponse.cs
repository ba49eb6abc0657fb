/*
 * Builds the SDK view of a route matrix reply from the stub DetermineRouteMatrixResponseType
 * inside an internal constructor. It wraps the route handle and advanced matrix preferences when
 * present, and copies the distance and time units as the stub enum values. It also converts each
 * stub route matrix to a RouteMatrix. Unlike the other route responses here, a null stub response
 * does not throw; the instance keeps null objects and default units. Every property has a public
 * setter, so values can be replaced after construction.
 */
namespace com.teltatro.miaware.clientsdk.services.route
{
    /// <summary>
    /// Response for Determine Route Matrix request.
    /// </summary>
    public class DetermineRouteMatrixResponse : com.teltatro.miaware.clientsdk.common.Response
    {
        /// <summary>
        /// Stored as the stub enum types rather than SDK wrappers, so they carry the values exactly
        /// as the stub response holds them.
        /// </summary>
        private com.teltatro.miaware.clientsdk.stub.DistanceUnitType distanceUnit;
        private com.teltatro.miaware.clientsdk.stub.TimeUnitType timeUnit;
        private RouteHandle routeHandle;
        private RouteMatrix[] routeMatrix;

        /// Provide a server side id that can be used as a cache id for calculating additional segments. This potentially saves the need to offer routes, options and routing references.
        public virtual RouteHandle RouteHandle
        {
            get
            {
                return routeHandle;
            }
            set
            {
                routeHandle = value;
            }
        }

        public virtual MatrixRoutePreference AdvanceRoutePreferences
        {
            get
            {
                return m_matrixRoutePreference;
            }
            set
            {
                m_matrixRoutePreference = value;
            }
        }


        public virtual RouteMatrix[] RouteMatrix
        {
            get
            {
                return routeMatrix;
            }
            set
            {
                routeMatrix = value;
            }
        }

        public virtual com.teltatro.miaware.clientsdk.stub.DistanceUnitType DistanceUnit
        {
            get
            {
                return distanceUnit;
            }
            set
            {
                distanceUnit = value;
            }
        }

        public virtual com.teltatro.miaware.clientsdk.stub.TimeUnitType TimeUnit
        {
            get
            {
                return timeUnit;
            }
            set
            {
                timeUnit = value;
            }
        }

        /// <summary>
        /// Assigned through AdvanceRoutePreferences only when the stub response carries advanced
        /// preferences; otherwise it stays null.
        /// </summary>
        private MatrixRoutePreference m_matrixRoutePreference = null;
        internal DetermineRouteMatrixResponse(com.teltatro.miaware.clientsdk.stub.DetermineRouteMatrixResponseType routeMatrixResponseType)
        {
            if (routeMatrixResponseType != null)
            {
                if (routeMatrixResponseType.RouteHandle != null)
                {
                    this.RouteHandle = new RouteHandle(routeMatrixResponseType.RouteHandle);
                }
                if (routeMatrixResponseType.AdvanceRoutePreferences != null)
                {
                    this.AdvanceRoutePreferences = new MatrixRoutePreference(routeMatrixResponseType.AdvanceRoutePreferences);
                }
                // Units are copied with no presence check, unlike the handle and preferences
                // above.
                this.DistanceUnit = routeMatrixResponseType.distanceUnit;
                this.TimeUnit = routeMatrixResponseType.timeUnit;

                com.teltatro.miaware.clientsdk.stub.RouteMatrixType[] routeMatrix = routeMatrixResponseType.RouteMatrix;
                // Only a null list is skipped. An empty stub array yields an empty RouteMatrix
                // array, not null, which differs from the iso and route data responses.
                if (routeMatrix != null)
                {
                    RouteMatrix[] routeMatrixResponse = new RouteMatrix[routeMatrix.Length];
                    for (int i = 0; i < routeMatrix.Length; i++)
                    {
                        routeMatrixResponse[i] = new RouteMatrix(routeMatrix[i]);
                    }
                    this.RouteMatrix = routeMatrixResponse;
                }
            }
        }

    }
}

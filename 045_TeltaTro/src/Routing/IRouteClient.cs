namespace TeltaTro.Routing
{
    /// <summary>
    /// The client interface to the services.
    /// </summary>
    public interface IRouteClient
    {
        /// <summary>
        /// Sends a request and gets a response
        /// </summary>
        /// <param name="request">request to be sent</param>
        /// <returns>response of the request</returns>
        RouteResponse Route(RouteRequest request);

        /// <summary>
        /// Sends a request and gets a Matrix response
        /// </summary>
        /// <param name="request">request to be sent</param>
        /// <returns>response of the request</returns>
        MatrixRouteResponse Route(MatrixRouteRequest request);

        /// <summary>
        /// Sends a request to build isochrones and gets a response
        /// </summary>
        /// <param name="request">request to be sent</param>
        /// <returns>response of the request</returns>
        IsoResponse Route(IsoChroneRequest request);

        /// <summary>
        /// Sends a request to build isodistance contours and gets a response
        /// </summary>
        /// <param name="request">request to be sent</param>
        /// <returns>response of the request</returns>
        IsoResponse Route(IsoDistanceRequest request);

    }
}

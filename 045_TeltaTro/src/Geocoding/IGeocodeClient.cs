namespace TeltaTro.Geocoding
{
    /// <summary>
    /// The client interface to the geocoding service.
    /// </summary>
    public interface IGeocodeClient
    {
        /// <summary>
        /// Sends a geocode request and gets a response
        /// </summary>
        /// <param name="request">request to be sent</param>
        /// <returns>response of the request</returns>
        GeocodeResponse Geocode(GeocodeRequest request);

        /// <summary>
        /// The constraints used when a request does not specify its own.
        /// </summary>
        GeocodeConstraints DefaultGeocodeConstraints { get; }

        /// <summary>
        /// Number of requests sent together in one batch.
        /// </summary>
        int BatchRequests { get; set; }
    }
}

namespace TeltaTro.Geocoding
{
    /// <summary>
    /// Describes the match code of a geocoded candidate.
    /// </summary>
    public interface IGeocodeMatchCode
    {
        /// <summary>
        /// The result code returned for the candidate.
        /// </summary>
        string ResultCode { get; }
    }
}

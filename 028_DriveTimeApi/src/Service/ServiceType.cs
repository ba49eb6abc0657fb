using DriveTimeApi.Model;

namespace DriveTimeApi.Service
{
    /// <summary>
    /// Available APIs to invoke Drive Time service.
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// API service.
        /// </summary>
        [LocalizedDescription("LiApi_Text")]
        LiApi,

        /// <summary>
        /// Spatial Server.
        /// </summary>
        [LocalizedDescription("SpatialServer_Text")]
        SpatialServer
    }
}

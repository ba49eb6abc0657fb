namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Curvature and slope units of SurfaceAnalysis.
    /// </summary>
    public class SurfaceAnalysisOptions
    {
        public CurvatureType CurvatureType { get; set; }
        public SlopeType SlopeType { get; set; }

        public SurfaceAnalysisOptions()
        {
            CurvatureType = CurvatureType.Profile;
            SlopeType = SlopeType.Degree;
        }

        internal SurfaceAnalysisOptionsInternal GetMarshalData()
        {
            return new SurfaceAnalysisOptionsInternal(CurvatureType, SlopeType);
        }
    }
}

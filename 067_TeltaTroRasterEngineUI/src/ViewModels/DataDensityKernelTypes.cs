using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The density kernels the heat map dialogs offer; the values are the engine's
    /// <see cref="RasterInterpolationDensityKernel"/> values, as the dialogs pass them on as bytes.
    /// </summary>
    public enum DataDensityKernelTypes : byte
    {
        Quartic = (byte)RasterInterpolationDensityKernel.Quartic,
        Triweight = (byte)RasterInterpolationDensityKernel.Triweight,
        Gaussian = (byte)RasterInterpolationDensityKernel.Gaussian,
        Tricube = (byte)RasterInterpolationDensityKernel.Tricube,
        SharpenedGaussian = (byte)RasterInterpolationDensityKernel.SharpenedGaussian
    }
}

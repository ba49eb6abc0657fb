using TeltaTro.Geometry;

namespace TeltaTro.LinearReferencing
{
    /// <summary>
    /// Decides the order in which the curves of a multicurve are walked when measures are computed.
    /// </summary>
    public interface ICurveSorter
    {
        /// <summary>
        /// The indices of the curves of the multicurve, in walking order.
        /// </summary>
        int[] SortCurves(MultiCurve multiCurve);
    }

    /// <summary>
    /// Walks the curves in the order the multicurve holds them.
    /// </summary>
    public sealed class DefaultCurveSorter : ICurveSorter
    {
        public static DefaultCurveSorter Instance { get; } = new DefaultCurveSorter();

        private DefaultCurveSorter()
        {
        }

        public int[] SortCurves(MultiCurve multiCurve)
        {
            int[] indices = new int[multiCurve.CurveCount];
            for (int i = 0; i < indices.Length; i++)
                indices[i] = i;
            return indices;
        }
    }
}

using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Public interface representing a sequential-access band.
    /// </summary>
    public interface ISeqBand<T> : IBand
    {
        /// <summary>
        /// Retrieve the value in the specified cell position with the specified type of dataset,
        /// in the low level data type [T] of the dataset.
        /// </summary>
        /// <param name="cellPosition">Cell position which is being retrieved.</param>
        /// <param name="value">Value of the cell being retrieved, of type [T]</param>
        /// <param name="isValid">Validity of the retrieved cell.</param>
        /// <returns>True if a valid cell is being retrieved; otherwise false.</returns>
        bool GetCellValue(uint cellPosition, out T value, out bool isValid);
    }
}

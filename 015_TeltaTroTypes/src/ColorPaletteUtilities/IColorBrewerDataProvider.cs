using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TeltaTro.Types.ColorPaletteUtilities
{
    /// <summary>
    /// The color brewer data provider interface
    /// </summary>
    public interface IColorBrewerDataProvider
    {
        /// <summary>
        /// Gets the colors from the color brewer data provider
        /// </summary>
        Task<Dictionary<string, List<ColorGroup>>> GetColorsAsync();
    }
}

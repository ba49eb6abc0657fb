/*
 * Groups calculator keywords under a name, a display color and a category, storing them in a
 * dictionary keyed by keyword name.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterCalcKeywordGroup
    {
        public enum GroupCategory
        {
            Operators,
            Functions,
            Inputs,
            Variables,
            Expressions,
            Keywords
        }

        readonly Dictionary<string, RasterCalcKeyword> _keyWordsInGroup = new Dictionary<string, RasterCalcKeyword>();

        /// <summary>
        /// New groups default to the Variables category and black until the loader overrides them.
        /// </summary>
        public RasterCalcKeywordGroup(string name)
        {
            this.Name = name;
            this.Category = GroupCategory.Variables;
            this.Color = Colors.Black;
        }

        public GroupCategory Category { get; set; }

        public string Name { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// Returns null for a null, empty or whitespace name and for any name not in the group; the
        /// lookup is case-sensitive.
        /// </summary>
        public RasterCalcKeyword FindKeywordByName(string name)
        {
            RasterCalcKeyword ret = null;
            if (!string.IsNullOrWhiteSpace(name))
                _keyWordsInGroup.TryGetValue(name, out ret);
            return ret;
        }
        
        public Dictionary<string, RasterCalcKeyword> KeyWordsInGroup => _keyWordsInGroup;
    }
}

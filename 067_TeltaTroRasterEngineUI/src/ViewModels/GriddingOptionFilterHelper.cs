using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Groups the gridding methods by the dialog that shows them, from the
    /// <see cref="GriddingOptionFilterAttribute"/> on each <see cref="GridCreationMethodTypes"/> value.
    /// </summary>
    public static class GriddingOptionFilterHelper
    {
        /// <summary>The group of the method's dialog (the first group its attribute names).</summary>
        public static GriddingOptionGroup GetGriddingGroup(GridCreationMethodTypes method)
        {
            GriddingOptionFilterAttribute filter = typeof(GridCreationMethodTypes).GetField(method.ToString())
                ?.GetCustomAttribute<GriddingOptionFilterAttribute>();
            if (filter == null || filter.ApplicableOption.Count == 0)
            {
                throw new ArgumentException("The gridding method has no group.", nameof(method));
            }

            return filter.ApplicableOption[0];
        }

        /// <summary>The methods of the same group as <paramref name="method"/>, in declaration order.</summary>
        public static IEnumerable<GridCreationMethodTypes> GetGriddingGroupMethodTypes(GridCreationMethodTypes method)
        {
            GriddingOptionGroup group = GetGriddingGroup(method);
            return Enum.GetValues(typeof(GridCreationMethodTypes)).Cast<GridCreationMethodTypes>()
                .Where(m => GetGriddingGroup(m) == group);
        }

        /// <summary>The help topic of that name, or <see cref="HelpTopic.Default"/> when there is none.</summary>
        public static HelpTopic GetHelpTopicId(string topicName)
        {
            HelpTopic topic;
            return Enum.TryParse(topicName, out topic) ? topic : HelpTopic.Default;
        }
    }
}

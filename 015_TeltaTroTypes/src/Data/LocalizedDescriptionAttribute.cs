using System;
using System.ComponentModel;
using System.Resources;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// A description read from resources on each use: the key names the text, the resource type's
    /// ResourceManager holds it (this assembly's resources when no type is given).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _resourceKeyDescription;
        private readonly string _resourceKeyToolTip;
        private readonly ResourceManager _resourceManager;

        public LocalizedDescriptionAttribute(string resourceKeyDesc, string resourceKeyToolTip = null, Type resourceType = null)
        {
            _resourceKeyDescription = resourceKeyDesc;
            _resourceKeyToolTip = resourceKeyToolTip;
            _resourceManager = resourceType?.GetProperty("ResourceManager")?.GetValue(null) as ResourceManager
                               ?? Properties.Resources.ResourceManager;
        }

        public override string Description =>
            _resourceKeyDescription == null ? null : _resourceManager.GetString(_resourceKeyDescription);

        public string ToolTip =>
            _resourceKeyToolTip == null ? null : _resourceManager.GetString(_resourceKeyToolTip);
    }
}

using System;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// How the property grid of the raster dialogs lays out a property's editor.
    /// </summary>
    public enum ItemDisplayPanelType
    {
        Default,
        CreateNewRasterFile,
        CustomUC,
        CustomUCLargeWidth580Height570,
        EventInfoCollection,
        Expandable,
        ExpandableDetails,
        ExpandableTextBox,
        FloatingTopDown,
        GridComboOutputGeneric,
        GridCreationMethodDataDensityOptions,
        GriddingRasterBound,
        GriddingUserSettings,
        HeatmapSetting,
        Inline,
        InvalidValues,
        MoreSettings,
        NullValueClassVm,
        Output,
        OutputSelector,
        SettingsOption,
        SettingsSelectorListBox,
        Table,
        ToggleButton,
        UCNumericalGroupingVm
    }

    /// <summary>
    /// Names the editor type and the panel layout the property grid uses for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public class CustomTypeEditorAttribute : Attribute
    {
        public CustomTypeEditorAttribute(Type editorType = null, ItemDisplayPanelType itemDisplayPanelType = ItemDisplayPanelType.Default)
        {
            EditorType = editorType;
            ItemDisplayPanelType = itemDisplayPanelType;
        }

        public Type EditorType { get; private set; }

        public ItemDisplayPanelType ItemDisplayPanelType { get; private set; }
    }

    /// <summary>
    /// Whether the property grid shows an expandable property opened.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public class ExpandedAttribute : Attribute
    {
        public ExpandedAttribute(bool expanded)
        {
            Expanded = expanded;
        }

        public bool Expanded { get; private set; }
    }

    /// <summary>
    /// The sub-properties that the property grid leaves out when it expands a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public class HiddenPropertiesAttribute : Attribute
    {
        public HiddenPropertiesAttribute(params string[] propertyNames)
        {
            PropertyNames = propertyNames ?? new string[0];
        }

        public string[] PropertyNames { get; private set; }
    }
}

/*
 * Holds the element names used when a layout template is written as XML: the root definition, its
 * printer conditions, the feature list with one feature element per layout feature, and the
 * placeholder element with the frame-specific tags that go inside it.
 */
namespace TeltaTro.Persistence
{
	/// <summary>
	/// Element tags used in the Layout xml serialization
	/// </summary>
	internal sealed class LayoutTemplateElements
	{
		internal const string LayoutTemplateDefinition = "LayoutTemplateDefinition"; 
		internal const string LayoutTemplatePrinterConditions = "LayoutTemplatePrinterConditions";

		internal const string LayoutTemplateFeatureList = "LayoutTemplateFeatureList";
		internal const string LayoutTemplateFeature = "LayoutTemplateFeature";
		internal const string LayoutTemplatePlaceholder = "LayoutTemplatePlaceholder";
		internal const string LayoutFeaturePlaceholderTag = "LayoutFeaturePlaceholderTag";
		
		/// <summary>
		/// Frame-specific placeholder tags; LayoutTemplatePersistence picks one by testing the type
		/// of the frame's port.
		/// </summary>
		internal const string LayoutAdornmentPlaceholder = "LayoutAdornmentPlaceholder";
		internal const string LayoutFramePlaceholder = "LayoutFramePlaceholder";
		internal const string LayoutReplaceableTextPlaceholder = "LayoutReplaceableTextPlaceholder";
		internal const string LayoutDynamicTextPlaceholder = "LayoutDynamicTextPlaceholder";
		internal const string LayoutBrowserFramePlaceholder = "LayoutBrowserFramePlaceholder";
		internal const string LayoutEmptyFramePlaceholder = "LayoutEmptyFramePlaceholder";
		internal const string LayoutMapFramePlaceholder = "LayoutMapFramePlaceholder";

        private LayoutTemplateElements()
        {
        }
    }
}

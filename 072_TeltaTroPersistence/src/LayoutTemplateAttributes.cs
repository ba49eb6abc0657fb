using System;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Attribute values used in the Layout template xml serialization
	/// </summary>
	internal sealed class LayoutTemplateAttributes
	{
		/// <summary>
		/// Current supported version of the Layout file schema
		/// </summary>
		internal const String curSupportedSchemaVersion = "MXP_LayoutTemplateDefinition_1_1";

        /// <summary>
        /// Private constructor; the class only holds constants.
        /// </summary>
        private LayoutTemplateAttributes()
        {
        }
    }
}

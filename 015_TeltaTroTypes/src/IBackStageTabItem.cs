using System;

namespace TeltaTro.Types
{
    /// <summary>
    /// Both AddContentSection overloads return the created section container; the first places it
    /// at the given index in the collection and the second takes no index.
    /// </summary>
    public interface IBackStageTabItem : IControlGroup, ITeltaTroControl
    {
        /// <summary>
        /// Content is passed as a NativeHandleContractInsulator rather than a WPF element so that
        /// it can be handed across the add-in boundary.
        /// </summary>
        void SetContent(NativeHandleContractInsulator el);

        /// <summary>
        /// Adds a Section to the Backstage group
        /// </summary>
        /// <param name="name">A String expression containing a unique name for your button. Section containers have a default name
        /// of the name used for the parent group, followed by a 1-base index and the default extension "Section"</param>
        /// <param name="buttonText">A String expression containing the caption that appears on the local button. 
        /// Also, used for automation purposes.</param>
        /// <param name="headerText">A String expression containing the caption that appears on the local button.Also,
        /// used for automation purposes.</param>
        /// <param name="contentText">A String expression containing the caption that appears on the local button.
        /// Also, used for automation purposes</param>
        /// <param name="smallIcon">Small Image for the section button</param>
        /// <param name="largeIcon">Large Image for the section button</param>
        /// <param name="index">An Integer expression specifying the index of the added control in the collection.</param>
        /// <returns>ITeltaTroControl Container that was created.</returns>
        [MapBasicAlias("TabAddContentAtIndex")]
        ITeltaTroControl AddContentSection(string name, string buttonText, string headerText, string contentText,
            Uri smallIcon, Uri largeIcon, int index);

        /// <summary>
        /// Adds a Section to the Backstage group
        /// </summary>
        /// <param name="name">A String expression containing a unique name for your button. Section containers have a default name
        /// of the name used for the parent group, followed by a 1-base index and the default extension "Section"</param>
        /// <param name="buttonText">A String expression containing the caption that appears on the local button. 
        /// Also, used for automation purposes.</param>
        /// <param name="headerText">A String expression containing the caption that appears on the local button.Also,
        /// used for automation purposes.</param>
        /// <param name="contentText">A String expression containing the caption that appears on the local button.
        /// Also, used for automation purposes</param>
        /// <param name="smallIcon">Small Image for the section button</param>
        /// <param name="largeIcon">Large Image for the section button</param>
        [MapBasicAlias("TabAddContent")]
        ITeltaTroControl AddContentSection(string name, string buttonText, string headerText, string contentText,
            Uri smallIcon, Uri largeIcon);
    }
}

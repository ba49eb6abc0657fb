using System;
using System.Linq;

namespace TeltaTro.Types
{
    /// <summary>
    /// Each add and remove comes in two forms, one keyed by a BackStageOptionGroup value and one by
    /// a group name; the MapBasicAlias gives each overload a distinct name, because MapBasic cannot
    /// tell overloads apart by their argument types.
    /// </summary>
    public interface IBackStageOptionTab : IBackStageTabItem
    {
        /// <summary>
        /// Add an option to a tab.
        /// </summary>
        /// <param name="group">BackStageOption group type.</param>
        /// <param name="name">Provides a handler to the Backstage Option Item.</param>
        /// <param name="caption">The tab control caption, i.e text to display on the button.</param>
        /// <param name="controlType">The type of backstage option to be added.</param>
        [MapBasicAlias("IBackStageOptionTabAddOption")]
        ITeltaTroControl AddOption(BackStageOptionGroup group, string name, string caption = null, ControlType controlType = ControlType.Button);

        /// <summary>
        /// Add an option to a tab.
        /// </summary>
        /// <param name="optionGroupName">The name to reference the Backstage Option Group.</param>
        /// <param name="controlName">A String expression containing a unique name for your tab option control.</param>
        /// <param name="controlCaption">A String expression containing the caption that appears on the option.</param>
        /// <param name="optionGroupTitle">A String expression that appears as the title for the group of options.</param>
        /// <param name="controlType">The type of backstage option to be added.</param>
        [MapBasicAlias("IBackStageOptionTabAddOptInGrpName")]
        ITeltaTroControl AddOption(string optionGroupName, string controlName, string controlCaption = null,
            string optionGroupTitle = null, ControlType controlType = ControlType.Button);

        /// <summary>
        /// Remove an option from a specified grouping.
        /// </summary>
        /// <param name="option">Provides a handler to the control to be removed.</param>
        /// <param name="group">BackStageOption group type.</param>
        [MapBasicAlias("IBackStageOptionTabRemoveOption")]
        void RemoveOption(ITeltaTroControl option,BackStageOptionGroup group);

        /// <summary>
        /// Remove an option from a specified grouping.
        /// </summary>
        /// <param name="controlToRemove">The string control type used to identify the control that you want to remove.</param>
        /// <param name="optionGroupName">The name to reference the Backstage Option Group.</param>
        [MapBasicAlias("IBackStageOptionTabRemOptGrpName")]
        void RemoveOption(ITeltaTroControl controlToRemove, string optionGroupName);
    }
}

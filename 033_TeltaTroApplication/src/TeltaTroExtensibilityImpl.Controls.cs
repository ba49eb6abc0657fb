using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.Constants;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    internal partial class TeltaTroExtensibilityImpl
    {
        /// <summary>
        /// Creates, updates or removes the controls that a definition lists under keys starting
        /// with startTag ("Control…", or "MenuControl…" for a gallery's menu), as the groups of a
        /// tab are handled: a control is found by its name (or its 1-based position), "Remove"
        /// removes one that a script added, "Add" asks for a new one (an existing one of that name
        /// is reported), a missing one is made of the given Type and Caption at the 1-based Index
        /// (else at the end), and the rest of its definition sets its properties.
        /// </summary>
        private bool ProcessControls(IDictionary<string, Tuple<object, object>> controlMap, IList<ITeltaTroControl> controls, IDictionary<string, object> controlsDict, UIntPtr handle, bool create, string startTag = "Control")
        {
            foreach (var kvp in controlsDict.ToList())
            {
                var controlDef = kvp.Value as IDictionary<string, object>;
                if (!kvp.Key.StartsWith(startTag) || kvp.Key.Contains('.') || kvp.Key.Contains('[') || controlDef == null)
                {
                    continue;
                }
                var bCreate = create || controlDef.ContainsKey("Add");

                var nameKey = controlDef["Name"];
                var name = nameKey as string;
                if (name == null)
                {
                    try
                    {
                        name = controls[(int)nameKey - 1]?.Name;
                    }
                    catch (Exception)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), nameKey.ToString());
                        return false;
                    }
                }

                var ctrl = controls.FirstOrDefault(c => c.Name == name);
                if (controlDef.ContainsKey("Remove"))
                {
                    if (ctrl == null)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), name);
                        return false;
                    }
                    if (!ctrl.IsUserAdded)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_CONTROL_BUILTIN(), name);
                        return false;
                    }
                    RemoveControlOperation(controlMap, name);
                    continue;
                }
                if (bCreate && ctrl != null)
                {
                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_CONTROL_EXISTS(), name);
                    return false;
                }

                if (ctrl == null)
                {
                    var caption = controlDef.ContainsKey("Caption") ? controlDef["Caption"]?.ToString() : name;
                    var type = controlDef.ContainsKey("Type") ? StringToControlType(controlDef["Type"]?.ToString()) : ControlType.Button;
                    var index = controlDef.ContainsKey("Index") ? (int)controlDef["Index"] : -1;
                    var insert = index >= 1 && index <= controls.Count;
                    if (controls is ITeltaTroControlCollection collection)
                    {
                        ctrl = insert ? collection.Insert(index - 1, name, caption, type) : collection.Add(name, caption, type);
                    }
                    else if (controls is ITeltaTroGalleryGroupCollection galleryGroups)
                    {
                        ctrl = insert ? galleryGroups.Insert(index - 1, name, caption) : galleryGroups.Add(name, caption);
                    }
                    if (ctrl == null)
                    {
                        return false;
                    }
                    AddControl(controlMap, name, ctrl, controls);
                    bCreate = true;
                }

                if (!ProcessControl(controlMap, controlDef, ctrl, handle, bCreate))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

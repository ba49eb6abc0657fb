/*
 * A list of controls that can also be created, added, inserted, removed and looked up by name.
 * Each of the three creating methods defaults to a null caption and ControlType.Button.
 */
using System.Collections;
using System.Collections.Generic;

namespace TeltaTro.Types
{
    public interface ITeltaTroControlCollection : IList<ITeltaTroControl>
    {
        ITeltaTroControl Create(string name,
            string caption = null,
            ControlType controlType = ControlType.Button);

        ITeltaTroControl Add(string name,
            string caption = null,
            ControlType controlType = ControlType.Button);

        ITeltaTroControl Insert(int index,
            string name,
            string caption = null,
            ControlType controlType = ControlType.Button);

        /// <summary>
        /// This Remove takes a name and returns a bool, and it sits alongside the IList Remove that
        /// takes a control.
        /// </summary>
        bool Remove(string name);

        ITeltaTroControl this[string name]
        {
            get;
        }
    }
}

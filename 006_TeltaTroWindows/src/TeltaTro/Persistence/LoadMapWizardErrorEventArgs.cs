/*
 * Event data for a load-map error that wraps a list of string pairs describing erroneous layers,
 * set once through a constructor that only this assembly can call.
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.Persistence
{
    public sealed class LoadMapWizardErrorEventArgs : EventArgs
    {
        private List<Tuple<string, string>> m_ErroneousLayersDetails;

        internal LoadMapWizardErrorEventArgs(List<Tuple<string, string>> ErroneousLayersDetails)
        {
            m_ErroneousLayersDetails = ErroneousLayersDetails;
        }

        public List<Tuple<string, string>> ErroneousLayersDetails
        {
            // Returns the stored list itself rather than a copy, so any change to its contents is
            // seen by everyone holding it.
            get { return m_ErroneousLayersDetails; }
        }
    }
}

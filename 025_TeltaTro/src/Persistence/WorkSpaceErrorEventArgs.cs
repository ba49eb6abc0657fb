/*
 * Event arguments listing erroneous layers as string pairs. The list given to the internal
 * constructor is kept as the same reference and returned by the property, so later changes to it
 * show through.
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.Persistence
{
   public sealed class WorkSpaceErrorEventArgs : EventArgs
    {
       private List<Tuple<string, string>> m_ErroneousLayersDetails;

       internal WorkSpaceErrorEventArgs(List<Tuple<string, string>> ErroneousLayersDetails)
       {
           m_ErroneousLayersDetails = ErroneousLayersDetails;
       }

       public List<Tuple<string, string>> ErroneousLayersDetails
       {
           get
           {
               return this.m_ErroneousLayersDetails;
           }
       }
    }
}

using System;
using System.Collections;

namespace TeltaTro.Routing
{
    /// <summary>
    /// The network updates that apply to one request only.
    /// </summary>
    public class TransientUpdateList : CollectionBase
    {
        public TransientUpdate this[int index]
        {
            get { return (TransientUpdate)List[index]; }
        }

        public int Append(TransientUpdate update)
        {
            if (update == null) throw new ArgumentNullException("update");
            return List.Add(update);
        }

        public void Remove(TransientUpdate update)
        {
            List.Remove(update);
        }
    }
}

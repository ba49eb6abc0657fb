/*
 * Holds small and large icon URIs plus the IsLarge and IsExtraSmall flags, all of them settable.
 * The interface itself does not tie the two flags together.
 */
using System;

namespace TeltaTro.Types
{
    public interface  IImageControl
    {
        Uri SmallIcon
        {
            get;
            set;
        }

        Uri LargeIcon
        {
            get;
            set;
        }

        bool IsLarge
        {
            get;
            set;
        }

        bool IsExtraSmall
        {
            get;
            set;
        }
    }
}

/*
 * A ribbon button contract for the backstage that adds a write-only icon URI.
 */
using TeltaTro.Types;
using System;

namespace TeltaTro.Types
{
    public interface IBackStageButton : IRibbonButtonControl

    {
        Uri Icon { set; }
    }
}

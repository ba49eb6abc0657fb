/*
 * A stack panel for a backstage section, exposing its section button, header text and content
 * text, all read-only.
 */
using TeltaTro.Types;

namespace TeltaTro.Types
{
    public interface IBackStageTabSection : IStackPanel
    {
        IRibbonButtonControl SectionButton { get;}

        ITextBlock SectionHeader { get;}

        ITextBlock SectionContent { get;}
    }
}

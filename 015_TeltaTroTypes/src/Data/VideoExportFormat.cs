/*
 * Video export formats, AVI and MP4, implicitly numbered 0 and 1.
 */
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public enum VideoExportFormat
    {
        AVI,

        MP4
    }
}

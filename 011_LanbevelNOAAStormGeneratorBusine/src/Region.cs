namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// Short region codes of the ATLAS 14 volumes, in the order of LookupData._regions (volume 1
    /// first); a code names the data folder and starts the temporal pattern file name.
    /// </summary>
    public enum Region
    {
        sw,
        orb,
        pr,
        hi,
        pi,
        ca,
        ak,
        mw,
        se,
        ne,
        tx
    }
}

namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// Time series of the frequency estimates; the lower-cased name is the "series" value of the
    /// rainfall data query. Partial duration columns are ARIs (LookupData._ARI), annual maximum
    /// columns are AEPs (LookupData._AEP).
    /// </summary>
    public enum TSType
    {
        AnnualMaximum,
        PartialDuration
    }
}

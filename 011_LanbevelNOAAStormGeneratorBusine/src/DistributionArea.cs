namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// Named distribution areas of the temporal pattern files; the lower-cased name is part of the
    /// file name (volume 1 has Left and Right, volumes 2 to 5 General, the others use numbers).
    /// </summary>
    public enum DistributionArea
    {
        Left,
        Right,
        General
    }
}

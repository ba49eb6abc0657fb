namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// What a colour change sent through <see cref="ColorMediator"/> alters.
    /// </summary>
    public enum ColorChangeType
    {
        All,
        ColorTableChange,
        ColorTransformationChange,
        DisplayMode,
        FieldBandMapping,
        RgbChannelType
    }

    /// <summary>
    /// Which colour control sent a change through <see cref="ColorMediator"/>.
    /// </summary>
    public enum ColorControlType
    {
        Menu,
        Advanced,
        TemplateRendering
    }

    /// <summary>
    /// Whether an RGB transform applies to all channels or to each channel on its own; the value
    /// is the index of the item in the transform setting drop-down.
    /// </summary>
    public enum RGBTransformSettingTypes : byte
    {
        AllChannels = 0,
        RGBIndividually = 1
    }

    /// <summary>
    /// The imagery an RGB band template is meant for (the "ImageryType" of the template file).
    /// </summary>
    public enum RgbType
    {
        Unknown,
        Landsat7,
        Landsat8
    }

    /// <summary>
    /// Data transforms of the RGB colour tool, in the order of DataTransformMethodType (the
    /// selected position is saved as that type); direct mapping stands in the place of Custom.
    /// </summary>
    public enum RGBDataTransformTypes
    {
        Linear,
        Log,
        Histogram,
        DirectMapping
    }

    /// <summary>
    /// A saved data transform as the statistics histogram colours it: the first values take their
    /// colours from the colour table, the others from the user-defined breaks.
    /// </summary>
    public enum RasterDataTransformMethod
    {
        None = 0,
        ColorTableLookup = 1,
        ColorTableInterpretation = 2
    }
}
